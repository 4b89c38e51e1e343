using UnityEngine;

/// <summary>
/// Side-scrolling control: horizontal move by Translate, and one jump until a "Ground" collision.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
	public float moveSpeed = 5f; // Bewegungsgeschwindigkeit
	public float jumpForce = 5f; // Sprungkraft
	private bool isGrounded = true; // Überprüfen, ob der Charakter auf dem Boden ist

	void Update()
	{
		// Bewegung
		Vector3 moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0f, 0f) * moveSpeed * Time.deltaTime;
		// Translate bypasses physics, so walls can be passed at high speed.
		transform.Translate(moveDirection);

		// Sprung
		if (isGrounded && Input.GetKeyDown(KeyCode.Space))
		{
			// Keeps horizontal velocity and replaces only the vertical part.
			GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, jumpForce);
			isGrounded = false;
		}
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		// Überprüfen, ob der Charakter den Boden berührt
		if (collision.gameObject.CompareTag("Ground"))
		{
			// Any contact with a Ground-tagged object allows the next jump, including hitting its
			// side.
			isGrounded = true;
		}
	}
}
