using UnityEngine;
using UnityEngine.Events;

public class ColliderEventOther : MonoBehaviour
{
    public UnityEvent triggerEvent; // Event to invoke when collider event occurs
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Check if the object colliding has the tag "Other"
        if (collision.CompareTag("Other"))
        {
            // Invoke the triggerEvent when an "Other" object collides with this object
            triggerEvent.Invoke();
        }
    }
}
