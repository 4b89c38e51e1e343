/*
 * This implements the OnePlayerMovement callback interface of GameControls by forwarding each
 * action's context to a matching UnityEvent, so scene objects subscribe to the events rather than
 * to the controls. Game attaches it to a player's controls through SetCallbacks.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Events;

public class OnePlayerDispatcher : MonoBehaviour, GameControls.IOnePlayerMovementActions
{
    public UnityEvent<InputAction.CallbackContext> onMovement;
    public UnityEvent<InputAction.CallbackContext> onSecondMovement; // Zusätzliches Event für zweite Bewegungssteuerung
    public UnityEvent<InputAction.CallbackContext> onJointExtend; // Event für die Änderung des Joint-Abstands

    public void OnMovement(InputAction.CallbackContext context)
    {
        onMovement.Invoke(context);
    }
    public void OnMovement2Debug(InputAction.CallbackContext context)
    {
        onSecondMovement.Invoke(context); // Event für zweite Bewegungssteuerung
    }

    public void OnExtendJointDistance(InputAction.CallbackContext context)
    {
        onJointExtend.Invoke(context);
    }
}
