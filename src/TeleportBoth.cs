/*
 * When a Player1- or Player2-tagged collider enters the trigger, a coroutine freezes both players
 * and shows an optional object for teleportDelay seconds. It then moves both players onto
 * teleportTarget and scatters every Links-tagged object around it. All state changes happen inside
 * the coroutine, and each trigger entry starts a separate run.
 */
using System.Collections;
using UnityEngine;

public class TeleportBoth : MonoBehaviour
{
    public Transform teleportTarget;
    public GameObject activationDeactivationObject;
    public float teleportDelay = 1f;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player1") || other.CompareTag("Player2"))
        {
            StartCoroutine(TeleportWithDelay(other.gameObject));
        }
    }

    private IEnumerator TeleportWithDelay(GameObject triggeringPlayer)
    {
        if (activationDeactivationObject != null)
        {
            activationDeactivationObject.SetActive(true);
        }

        Rigidbody2D player1Rb = GameObject.FindGameObjectWithTag("Player1")?.GetComponent<Rigidbody2D>();
        Rigidbody2D player2Rb = GameObject.FindGameObjectWithTag("Player2")?.GetComponent<Rigidbody2D>();

        if (player1Rb != null)
        {
            // Zeroing velocity and making the body Static holds the player in place during the
            // delay.
            player1Rb.velocity = Vector2.zero;
            player1Rb.bodyType = RigidbodyType2D.Static;
        }
        if (player2Rb != null)
        {
            player2Rb.velocity = Vector2.zero;
            player2Rb.bodyType = RigidbodyType2D.Static;
        }

        yield return new WaitForSeconds(teleportDelay);

        if (player1Rb != null)
        {
            player1Rb.bodyType = RigidbodyType2D.Dynamic;
        }
        if (player2Rb != null)
        {
            player2Rb.bodyType = RigidbodyType2D.Dynamic;
        }

        // Players are looked up by tag again after the wait instead of reusing the earlier
        // lookups.
        GameObject player1 = GameObject.FindGameObjectWithTag("Player1");
        GameObject player2 = GameObject.FindGameObjectWithTag("Player2");

        // Both players must be found for either one to move; if one is missing, neither is
        // teleported.
        if (player1 != null && player2 != null)
        {
            player1.transform.position = teleportTarget.position;
            player2.transform.position = teleportTarget.position;
        }

        if (activationDeactivationObject != null)
        {
            activationDeactivationObject.SetActive(false);
        }

        GameObject[] chaliceObjects = GameObject.FindGameObjectsWithTag("Links");
        foreach (GameObject chalice in chaliceObjects)
        {
            // insideUnitCircle scaled by 2 gives an offset up to 2 units from the target, e.g.
            // (0.5, -0.3) becomes (1, -0.6).
            Vector2 randomOffset = Random.insideUnitCircle * 2f;
            chalice.transform.position = teleportTarget.position + new Vector3(randomOffset.x, randomOffset.y, 0f);
        }
    }
}
