/*
 * Moves the object in FixedUpdate by writing its transform position directly from the I, K, L and
 * J keys (up, down, right, left). X jumps by setting the Rigidbody2D's vertical velocity while
 * grounded. Landing on a Ground-tagged collider re-arms the jump.
 */
using UnityEngine;

public class TMovement : MonoBehaviour
{
    public float speed = 1100f;
    public float jumpForce = 5f;

    private Vector3 targetPosition;
    private Rigidbody2D rb;
    private bool isGrounded = true;

    void Start()
    {
        targetPosition = transform.position;
    }

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        HandleMovement();
        HandleJump();
    }

    void HandleMovement()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed timestep, so each held key moves speed
        // times that value, e.g. 1100 × 0.02 = 22 units at the default step. Opposite keys cancel
        // out.
        Vector3 newPosition = transform.position;

        if (Input.GetKey("i"))
        {
            newPosition.y += speed * Time.deltaTime;
        }

        if (Input.GetKey("k"))
        {
            newPosition.y -= speed * Time.deltaTime;
        }

        if (Input.GetKey("l"))
        {
            newPosition.x += speed * Time.deltaTime;
        }

        if (Input.GetKey("j"))
        {
            newPosition.x -= speed * Time.deltaTime;
        }

        transform.position = newPosition;
    }

    void HandleJump()
    {
        if (isGrounded && Input.GetKey("x"))
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
            isGrounded = false;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }
    }
}
