/*
 * Moves the object sideways by translating its transform from the Horizontal axis. Space jumps by
 * setting the Rigidbody2D's vertical velocity to jumpForce. The grounded flag clears on a jump and
 * is set again only on touching a Ground-tagged collider.
 */
using UnityEngine;

public class PlayerMovemento : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float jumpForce = 5f;

    private bool isGrounded = true;

    void Update()
    {
        // Character Movement
        Vector3 moveVector = new Vector3(Input.GetAxis("Horizontal"), 0, 0) * moveSpeed * Time.deltaTime;
        transform.Translate(moveVector);

        // Character Jump
        if (isGrounded && Input.GetKeyDown(KeyCode.Space))
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, jumpForce);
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
