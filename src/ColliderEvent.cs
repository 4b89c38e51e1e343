using UnityEngine;
using UnityEngine.Events;

public class ColliderEvent : MonoBehaviour
{
    public UnityEvent triggerEvent; // Event to invoke when collider event occurs
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Check if the object colliding has the tag "Player1" or "Player2"
        if (collision.CompareTag("Player1") || collision.CompareTag("Player2"))
        {
            // Invoke the triggerEvent when a player object collides with this object
            triggerEvent.Invoke();
        }
    }
}
