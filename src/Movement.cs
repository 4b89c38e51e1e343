/*
 * This moves a Rigidbody2D from stored input each physics step and toggles the AppearanceManager
 * on the same object: visible while moving, hidden otherwise. GetMovement only stores the latest
 * value read from an input callback, and FixedUpdate applies it.
 */
using UnityEngine.InputSystem;
using UnityEngine;

public class Movement : MonoBehaviour
{
    public float speed = 5f;
    private Vector2 movementInput;
    private Rigidbody2D rb;
    private AppearanceManager appearanceManager; // Verweis auf den AppearanceManager
    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        appearanceManager = GetComponent<AppearanceManager>(); // Initialisierung des AppearanceManagers
    }

    private void FixedUpdate()
    {
        HandleMovement();
    }

    private void HandleMovement()
    {
        // For example, input (1,0) at speed 5 with a 0.02 s fixed step moves 0.1 units per step.
        Vector3 movement = new Vector3(movementInput.x, movementInput.y, 0) * speed * Time.fixedDeltaTime;
        // Input shorter than about 0.45 (squared length 0.2) counts as idle, so small drift
        // neither moves the body nor shows the object.
        if (movementInput.sqrMagnitude > 0.2) // Überprüfen, ob der Spieler sich bewegt
        {
            rb.MovePosition(transform.position + movement);
            appearanceManager.SetObjectVisibility(true); // Objekt sichtbar machen
        }
        else
        {
            // The visibility call runs on every physics step, not only when the state changes.
            appearanceManager.SetObjectVisibility(false); // Objekt unsichtbar machen
        }
    }

    public void GetMovement(InputAction.CallbackContext context)
    {
        movementInput = context.ReadValue<Vector2>();
    }
}
