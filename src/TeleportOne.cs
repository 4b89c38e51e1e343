/*
 * When a Player2-tagged collider enters the trigger, a coroutine freezes both players and shows
 * activationObject for teleportDelay seconds. It then restores their physics and moves each player
 * found, plus an optional extra object, to teleportTarget. Afterwards activationObject is hidden
 * and every Links-tagged object is placed at the target.
 */
using System.Collections;
using UnityEngine;

public class TeleportOne : MonoBehaviour
{
    public Transform teleportTarget;
    public GameObject extraObjectToTeleport;
    public GameObject activationObject;
    public float teleportDelay = 3f;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player2"))
        {
            StartCoroutine(TeleportWithDelay());
        }
    }

    private IEnumerator TeleportWithDelay()
    {
        Rigidbody2D player1Rb = GameObject.FindGameObjectWithTag("Player1")?.GetComponent<Rigidbody2D>();
        Rigidbody2D player2Rb = GameObject.FindGameObjectWithTag("Player2")?.GetComponent<Rigidbody2D>();

        // Clearing velocity and switching to Static keeps each player still while the delay runs.
        if (player1Rb != null)
        {
            player1Rb.velocity = Vector2.zero;
            player1Rb.bodyType = RigidbodyType2D.Static;
        }
        if (player2Rb != null)
        {
            player2Rb.velocity = Vector2.zero;
            player2Rb.bodyType = RigidbodyType2D.Static;
        }

        if (activationObject != null)
        {
            activationObject.SetActive(true);
        }

        yield return new WaitForSeconds(teleportDelay);

        // Bodies become Dynamic again before their transforms are moved to the target.
        if (player2Rb != null)
        {
            player2Rb.bodyType = RigidbodyType2D.Dynamic;
        }
        if (player1Rb != null)
        {
            player1Rb.bodyType = RigidbodyType2D.Dynamic;
        }

        GameObject player1 = GameObject.FindGameObjectWithTag("Player1");
        GameObject player2 = GameObject.FindGameObjectWithTag("Player2");

        // Each player is moved on its own, so one missing player does not stop the other from
        // teleporting.
        if (player2 != null)
        {
            player2.transform.position = teleportTarget.position;
        }
        if (player1 != null)
        {
            player1.transform.position = teleportTarget.position;
        }
        if (extraObjectToTeleport != null)
        {
            extraObjectToTeleport.transform.position = teleportTarget.position;
        }
        if (activationObject != null)
        {
            activationObject.SetActive(false);
        }

        GameObject[] chaliceObjects = GameObject.FindGameObjectsWithTag("Links");
        foreach (GameObject chalice in chaliceObjects)
        {
            // Scaling by 0 makes the offset zero, so every Links object lands exactly on
            // teleportTarget.
            Vector2 randomOffset = Random.insideUnitCircle * 0f;
            chalice.transform.position = teleportTarget.position + new Vector3(randomOffset.x, randomOffset.y, 0f);
        }
    }
}
