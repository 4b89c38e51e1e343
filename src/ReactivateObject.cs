/*
 * When Player1 or Player2 enters this trigger, the target object is hidden and shown again one
 * second later.
 */
using System.Collections;
using UnityEngine;

public class ReactivateObject : MonoBehaviour
{
    public GameObject objectToActivate;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player1") || other.CompareTag("Player2"))
        {
            // Deaktiviere das Ziel-GameObject beim Eintreten des Triggers
            objectToActivate.SetActive(false);
            // Each entry starts its own coroutine, so repeated entries within a second each
            // reactivate the object on a separate timer.
            StartCoroutine(ReactivateWithDelay());
        }
    }

    IEnumerator ReactivateWithDelay()
    {
        yield return new WaitForSeconds(1.0f);
        objectToActivate.SetActive(true);
    }
}
