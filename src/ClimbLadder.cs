/*
 * Lets a Rigidbody2D character climb. Inside a Ladder trigger, gravity is switched off and
 * vertical input sets vertical speed directly. Leaving the trigger restores the gravity scale
 * saved in Awake. Ground collisions set and clear a grounded flag that allows a jump.
 */
using UnityEngine;

public class ClimbLadder : MonoBehaviour
{
    public float climbSpeed = 3f;

    private bool isClimbing = false;
    private Rigidbody2D rb;
    private float originalGravityScale;
    private bool isGrounded = false; // Added variable to track grounded status

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        // Saved once so that leaving a ladder restores the scale set at load rather than the zero
        // used while climbing.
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
            // The jump reuses climbSpeed as its upward velocity.
            rb.velocity = new Vector2(rb.velocity.x, climbSpeed);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Ladder"))
        {
            isClimbing = true;
            rb.gravityScale = 0f;
            // Zeroing velocity stops any fall speed carried onto the ladder.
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
