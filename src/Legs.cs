/*
 * This draws a trailing chain of length points with a LineRenderer. The first point sits on
 * targetDir, and each later point eases toward a spot targetDist along targetDir's right axis from
 * the point before it.
 */
using UnityEngine;

public class Legs : MonoBehaviour
{
    public int length;
    public LineRenderer lineRend;
    public Vector3[] segmentPoses;
    private Vector3[] segmentV;

    public Transform targetDir;
    public float targetDist;
    public float smoothSpeed;

    // Start is called before the first frame update
    void Start()
    {
        // The arrays are sized here, and Update writes index 0, so length must be at least 1.
        lineRend.positionCount = length;
        segmentPoses = new Vector3[length];
        segmentV = new Vector3[length];
    }

    // Update is called once per frame
    void Update()
    {
        segmentPoses[0] = targetDir.position;

        // Each point chases the previous point's position from this same frame, so lag builds down
        // the chain; segmentV keeps each point's SmoothDamp velocity between frames.
        for (int i = 1; i < segmentPoses.Length; i++)
        {
            segmentPoses[i] = Vector3.SmoothDamp(segmentPoses[i], segmentPoses[i - 1] + targetDir.right * targetDist, ref segmentV[i], smoothSpeed);
        }

        for (int i = 0; i < segmentPoses.Length; i++)
        {
            lineRend.SetPosition(i, segmentPoses[i]);
        }
    }
}
