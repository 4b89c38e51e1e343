/*
 * On Fire1, spawns a web prefab at the shooter and fires it with an impulse toward the mouse's
 * world position. If any Wall-tagged object with a Rigidbody2D exists, a SpringJoint2D is then
 * attached from the web to the nearest one. Each shot replaces the stored web and joint
 * references.
 */
using UnityEngine;

public class SpiderWebShooter : MonoBehaviour
{
    public GameObject webPrefab;
    public Transform webShooter;
    public float webForce = 10f;
    public float webMaxDistance = 5f;

    private GameObject currentWeb;
    private SpringJoint2D springJoint;

    private void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            ShootWeb();
        }
    }

    private void ShootWeb()
    {
        Vector3 targetPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        targetPosition.z = 0f; // Ensure the web moves in the 2D space

        currentWeb = Instantiate(webPrefab, webShooter.position, Quaternion.identity);
        Rigidbody2D webRb = currentWeb.GetComponent<Rigidbody2D>();

        if (webRb != null)
        {
            // Normalizing makes webForce alone set the impulse size. For example, a shooter at
            // (0,0,0) and a target at (4,0,0) give direction (1,0) and an impulse of 10 to the
            // right.
            Vector2 direction = (targetPosition - webShooter.position).normalized;
            webRb.AddForce(direction * webForce, ForceMode2D.Impulse);
        }

        // Find the closest wall and attach the web to it
        Rigidbody2D closestWall = FindClosestWall();
        if (closestWall != null)
        {
            springJoint = currentWeb.AddComponent<SpringJoint2D>();
            springJoint.connectedBody = closestWall;
            springJoint.distance = webMaxDistance; // Set the desired maximum distance
        }
    }

    private Rigidbody2D FindClosestWall()
    {
        // Find all walls in the scene and determine the closest one
        GameObject[] walls = GameObject.FindGameObjectsWithTag("Wall");
        Rigidbody2D closestWall = null;
        // Starting at infinity lets the first wall with a Rigidbody2D win the first comparison.
        // Walls without a Rigidbody2D are skipped.
        float closestDistance = Mathf.Infinity;

        foreach (GameObject wall in walls)
        {
            Rigidbody2D wallRb = wall.GetComponent<Rigidbody2D>();
            if (wallRb != null)
            {
                float distance = Vector2.Distance(webShooter.position, wall.transform.position);
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    closestWall = wallRb;
                }
            }
        }

        return closestWall;
    }
}
