/*
 * Listens for the gamepad west button through an InputAction built in OnEnable. It raises
 * goBackEvent when the button is performed while the object is active in the hierarchy.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

public class UnitButtonX : MonoBehaviour
{

    public UnityEvent goBackEvent;
    private InputAction goBackAction;

    void OnEnable()
    {
        if (gameObject.activeInHierarchy)
        {
            // A fresh action is made on each enable; OnDisable disables and disposes it.
            goBackAction = new InputAction("GoBack", binding: "<Gamepad>/buttonWest");
            goBackAction.performed += context =>
            {
                GoBackActionHandler(context);
            };

            goBackAction.Enable();
        }
    }

    void OnDisable()
    {
        // The null-conditional calls cover an enable in which no action was created.
        goBackAction?.Disable();
        goBackAction?.Dispose();
    }

    private void GoBackActionHandler(InputAction.CallbackContext context)
    {
        if (gameObject.activeInHierarchy)
        {
            goBackEvent.Invoke();
        }
    }
}
