/*
 * Raises quitEvent when the gamepad north button is performed, using an InputAction created and
 * enabled in OnEnable and torn down in OnDisable.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

public class UnityButtonY : MonoBehaviour
{
    public UnityEvent quitEvent;
    private InputAction quitAction;

    void OnEnable()
    {
        if (gameObject.activeInHierarchy)
        {
            // A new action is built on every enable; OnDisable disables and disposes it.
            quitAction = new InputAction("Quit", binding: "<Gamepad>/buttonNorth");
            quitAction.performed += context =>
            {
                QuitActionHandler(context);
            };

            quitAction.Enable();
        }
    }

    void OnDisable()
    {
        quitAction?.Disable();
        quitAction?.Dispose();
    }

    private void QuitActionHandler(InputAction.CallbackContext context)
    {
        // The activeInHierarchy check drops a press that arrives once the object is no longer
        // active in the hierarchy.
        if (gameObject.activeInHierarchy)
        {
            quitEvent.Invoke();
        }
    }
}
