/*
 * Raises the UnityEvents set in the inspector when a 2D collider tagged Player1 enters or leaves
 * this object's trigger; colliders with any other tag are ignored.
 */
using UnityEngine;
using UnityEngine.Events;

public class EnterExit : MonoBehaviour
{
    public UnityEvent onEnterEvent;
    public UnityEvent onExitEvent;

    void OnTriggerEnter2D(Collider2D other)  
    {
        if (other.CompareTag("Player1"))
        {
            onEnterEvent.Invoke();
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player1"))
        {
            onExitEvent.Invoke();
        }
    }
}
