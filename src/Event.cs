using UnityEngine;
using UnityEngine.Events;

public class Event : MonoBehaviour
{
    public UnityEvent triggerEvent; // Event to invoke when collider event occurs
}
