/*
 * Implements the GameControls TwoPlayerMovement callbacks by passing each action's callback
 * context, unchanged, to a matching UnityEvent, so listeners can be wired in the inspector.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Events;

public class TwoPlayerDispatcher : MonoBehaviour, GameControls.ITwoPlayerMovementActions
{
    public UnityEvent<InputAction.CallbackContext> onMovement;

    public UnityEvent<InputAction.CallbackContext> onJointExtend;

    public void OnMovement(InputAction.CallbackContext context)
    {
        onMovement.Invoke(context);
    }

    public void OnExtendJointDistance(InputAction.CallbackContext context)
    {
        onJointExtend.Invoke(context);
    }
}
