using UnityEngine;

public class CameraController : MonoBehaviour
{
    public float minZoom = 5f;
    public float maxZoom = 20f;
    public float zoomSpeed = 2f;

    private Transform player1;
    private Transform player2;

    public GameObject healthBar; // Reference to the game object with the script
    public float healthBarInitialScale = 1f; // Initial scale for the health bar
    public float healthBarScaleMultiplier = 0.05f; // Multiplier to adjust the scale change rate
    private Camera cam;

    void Start()
    {
        cam = GetComponent<Camera>();
        // Both tags must exist at Start or FindGameObjectWithTag gives null and .transform throws.
        player1 = GameObject.FindGameObjectWithTag("Player1").transform;
        player2 = GameObject.FindGameObjectWithTag("Player2").transform;
    }

    void Update()
    {
        if (player1 == null || player2 == null)
        {
            return; // If either player is missing, don't perform camera operations
        }

        Vector3 centroid = (player1.position + player2.position) / 2;

        float distance = Vector3.Distance(player1.position, player2.position);
        // Half the gap is the orthographic size, so both players fit the height: a 16-unit gap
        // gives size 8, clamped to 5 to 20.
        float zoom = Mathf.Clamp(distance / 2, minZoom, maxZoom);

        // The size eases toward the target at zoomSpeed * deltaTime per frame instead of jumping.
        cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, zoom, Time.deltaTime * zoomSpeed);

        transform.position = new Vector3(centroid.x, centroid.y, transform.position.z);

        // Adjust child's scale based on camera zoom
        if (healthBar != null)
        {
            // The bar grows with zoom out: at size 15, minZoom 5 and multiplier 0.05 the scale is
            // 1 + 0.5 = 1.5, clamped between 1x and 3x.
            float adjustedScale = healthBarInitialScale + ((cam.orthographicSize - minZoom) * healthBarScaleMultiplier);
            adjustedScale = Mathf.Clamp(adjustedScale, healthBarInitialScale, healthBarInitialScale * 3);
            healthBar.transform.localScale = new Vector3(adjustedScale, adjustedScale, healthBar.transform.localScale.z);
        }
    }


}
