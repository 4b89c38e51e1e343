/*
 * This moves the Player1 and Player2 objects onto the target and scatters every object tagged
 * Links randomly around it.
 */
using UnityEngine;

public class GreenTel : MonoBehaviour
{
    public Transform teleportTarget;

    public void ActivateTeleportation()
    {
        // Teleportiere alle Spieler
        TeleportAllPlayers();
    }

    void TeleportAllPlayers()
    {
        GameObject player1 = GameObject.FindGameObjectWithTag("Player1");
        GameObject player2 = GameObject.FindGameObjectWithTag("Player2");
        GameObject[] links = GameObject.FindGameObjectsWithTag("Links");

        // FindGameObjectWithTag returns null when no object has that tag, so a missing player is
        // skipped.
        if (player1 != null)
        {
            player1.transform.position = teleportTarget.position;
        }

        if (player2 != null)
        {
            player2.transform.position = teleportTarget.position;
        }

        foreach (var p in links)
        {
            // insideUnitCircle gives a point within radius 1, so scaling by 5 places each link up
            // to 5 units from the target, keeping the target's z.
            Vector2 spread = 5 * Random.insideUnitCircle;
            p.transform.position = teleportTarget.position + new Vector3(spread.x, spread.y, 0);
        }
    }
}
