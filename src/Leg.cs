/*
 * Draws a chain of length points with a LineRenderer. The first point sits on targetDir. Each
 * later point is pulled toward its predecessor until it is about segmentDistance away, then
 * flattened onto z = 0.
 */
using UnityEngine;

public class Leg : MonoBehaviour
{
    public int length;
    public LineRenderer lineRend;
    public Transform targetDir;
    public float segmentDistance = 1f;

    private Vector3[] segmentPoses;

    private void Start()
    {
        lineRend.positionCount = length;
        segmentPoses = new Vector3[length];
    }

    private void Update()
    {
        segmentPoses[0] = targetDir.position;

        for (int i = 1; i < segmentPoses.Length; i++)
        {
            Vector3 dir = (segmentPoses[i - 1] - segmentPoses[i]).normalized;
            segmentPoses[i] = segmentPoses[i - 1] - dir * segmentDistance;
            
            segmentPoses[i].z = 0f; // Set z position to zero
        }

        lineRend.SetPositions(segmentPoses);
    }
}
