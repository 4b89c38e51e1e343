/*
 * Each frame, sets the spring joint's rest distance to the current separation of the two players.
 */
using UnityEngine;

public class RopeController : MonoBehaviour
{
    public Transform player1;
    public Transform player2;
    public SpringJoint2D joint;

    private void Update()
    {
        float distance = Vector2.Distance(player1.position, player2.position);
        joint.distance = distance;
    }
}
