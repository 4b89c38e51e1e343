using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target; // reference for bird to be able to follow
    public float speed;
    
    // Controlling speed at which the camera follows the bird
    public float FollowSpeed = 2f;
    public float yOffset = 1f; // additional y distance of the camera   
    

    void Update()
    {
        //interpolating between current camera pos and neww pos
        Vector3 newPos = new Vector3(target.position.x, target.position.y + yOffset, -10f); //vector3 = new vector postiion target with z axis set to -10s
        // The lerp fraction FollowSpeed * deltaTime moves a share of the gap each frame; at 2 and
        // 60 fps that is about 3.3%, so the camera eases in and never lands exactly.
        transform.position = Vector3.Lerp(transform.position, newPos, FollowSpeed * Time.deltaTime); //interpolating between objects current position and the target position - in this case its interpolating between new pos and desired position (target position)
    }
}
