using UnityEngine;

public class CharacterMovements : MonoBehaviour
{
    public float speed = 1100; // Movement speed
    public float jumpForce = 50f; // Adjust the force as needed
    
    private Vector3 targetPosition;
    private bool isGrounded = true; //
    
    void Start()
    {
        // targetPosition is written on click but never moves the object.
        targetPosition = transform.position;
    }


    void Update()
    {
        HandleMouseMovement();
        HandleHorizontalMovement();
        
        
        HandleJump();   
        
        
    }

    void HandleMouseMovement()
    {
        // Check for left mouse button click
        Vector3 mousePosition = Input.mousePosition;

        // Convert the mouse position to world space
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);
        
        // Check for mouse click
        if (Input.GetMouseButtonDown(0)) // 0 corresponds to left mouse button
        {
            Debug.Log("heyaaaayiyaaaayaaaa");
            // Calculate the target position based on mouse position
            Vector3 mouseTargetPosition = worldPosition;
            mouseTargetPosition.z = 0f;

            // Update the target position only if the mouse is clicked
            targetPosition = mouseTargetPosition;
        }
    }
   
    void HandleHorizontalMovement()
    {
        // Horizontal movement without acceleration
        float horizontalInput = Input.GetAxis("Horizontal");

        // Move the object horizontally
        transform.position += new Vector3(horizontalInput, 0, 0) * Time.deltaTime * speed;

        
    }
    
    void HandleJump()
    {
        // Check for jump input when the object is grounded
        if (isGrounded && Input.GetKeyDown(KeyCode.Space))
        {
            // Use physics to make the object jump
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, jumpForce);
            isGrounded = false;
        }
       
    }
    
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Check if the object collided with the ground
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }
    }
}
