/*
 * Adds ladder climbing to a Rigidbody2D character. Entering a Ladder trigger turns gravity off and
 * maps the Vertical axis to vertical speed. Exiting puts back the gravity scale stored in Start. A
 * grounded flag, set and cleared by Ground-tagged collisions, decides when a jump is allowed.
 */
using UnityEngine;

public class TTClimbLadder : MonoBehaviour
{
    public float climbSpeed = 3f;

    private bool isClimbing = false;
    private Rigidbody2D rb;
    private float originalGravityScale;
    private bool isGrounded = false; // Added variable to track grounded status

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Stored once so that exiting a ladder brings back the starting scale rather than the zero
        // used during climbing.
        originalGravityScale = rb.gravityScale;
    }

    void Update()
    {
        if (isClimbing)
        {
            float verticalInput = Input.GetAxis("Vertical");
            rb.velocity = new Vector2(rb.velocity.x, verticalInput * climbSpeed);
        }

        // Jump when grounded
        if (isGrounded && Input.GetButtonDown("Jump"))
        {
            // The jump applies climbSpeed as the upward velocity.
            rb.velocity = new Vector2(rb.velocity.x, climbSpeed);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Ladder"))
        {
            isClimbing = true;
            rb.gravityScale = 0f;
            // Resetting velocity cancels any downward speed the body carried onto the ladder.
            rb.velocity = Vector2.zero;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Ladder"))
        {
            isClimbing = false;
            rb.gravityScale = originalGravityScale;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = false;
        }
    }
}
