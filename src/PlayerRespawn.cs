using UnityEngine;

/// <summary>
/// Sends this object back to respawnPoint when a ChasingObject enters its trigger.
/// </summary>
public class PlayerRespawn : MonoBehaviour
{
    public Transform respawnPoint;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("ChasingObject")) // Stelle sicher, dass das Objekt, das den Trigger aktiviert, den richtigen Tag hat
        {
            RespawnPlayer();
        }
    }

    void RespawnPlayer()
    {
        // Setze die Position des Spielers zurück auf den Respawn-Punkt
        transform.position = respawnPoint.position;
    }
}
