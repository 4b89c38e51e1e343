using UnityEngine;

public class SpiderController : MonoBehaviour
{
    public GameObject legPrefab;

    private void Start()
    {
        AttachLegsToCircle();
    }

    private void AttachLegsToCircle()
    {
        int legCount = 8; // You can adjust the number of legs as needed

        for (int i = 0; i < legCount; i++)
        {
            // With 8 legs the step is 45 degrees, and the legs sit on a circle of radius 1.5
            // around the body.
            float angle = i * (360f / legCount);
            Vector3 legPosition = transform.position + new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0f) * 1.5f; // Adjust the radius as needed

            GameObject leg = Instantiate(legPrefab, legPosition, Quaternion.identity);
            leg.transform.parent = transform;
        }
    }
}
