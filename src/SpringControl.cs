using UnityEngine;

public class SpringControl : MonoBehaviour
{
    public float minDistance = 1f; // Minimum distance between characters
    public float maxDistance = 5f; // Maximum distance between characters
    public float distanceChangeSpeed = 1f; // Speed at which distance changes

    private SpringJoint2D springJoint;

    private void Start()
    {
        springJoint = GetComponent<SpringJoint2D>();
    }

    private void Update()
    {
        // Check if the keyboard keys are pressed
        if (Input.GetKey(KeyCode.E) && springJoint.distance > minDistance)
        {
            springJoint.distance -= distanceChangeSpeed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.R) && springJoint.distance < maxDistance)
        {
            springJoint.distance += distanceChangeSpeed * Time.deltaTime;
        }
    }
}
