/*
 * Caches one SpringMaxDisUp from the scene at Start. Then, when a Player1 or Player2 collider
 * enters, it calls that object's SomeMethod and shows objectToShow if one is assigned.
 */
using UnityEngine;

public class TriggerAreaScript : MonoBehaviour
{
    private SpringMaxDisUp Springmaxdisup;
    public GameObject objectToShow;

    void Start()
    {
        Springmaxdisup = FindObjectOfType<SpringMaxDisUp>();
    }

    void OnTriggerEnter2D(Collider2D collision) 
    {
        if (collision.CompareTag("Player1") || collision.CompareTag("Player2"))
        {  
            Springmaxdisup.SomeMethod();

            if (objectToShow != null)
            {
                objectToShow.SetActive(true);
            }
        }
    }
}
