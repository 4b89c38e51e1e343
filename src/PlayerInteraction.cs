/*
 * This receives 2D trigger entries on the object but does nothing with them.
 */
using UnityEngine;

public class PlayerInteraction : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
    }
}
