/*
 * A Player1-tagged collider entering the trigger starts a coroutine that stops both players and
 * shows activationObject. After teleportDelay seconds (3 by default), it returns them to Dynamic
 * and places each player found, with an optional extra object, on teleportTarget. activationObject
 * is then hidden and each Links-tagged object is moved to the target.
 */
using System.Collections;
using UnityEngine;

public class TeleportTwo : MonoBehaviour
{
    public Transform teleportTarget;
    public GameObject extraObjectToTeleport;
    public GameObject activationObject;
    public float teleportDelay = 3f;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player1"))
        {
            StartCoroutine(TeleportWithDelay());
        }
    }

    private IEnumerator TeleportWithDelay()
    {
        Rigidbody2D player1Rb = GameObject.FindGameObjectWithTag("Player1")?.GetComponent<Rigidbody2D>();
        Rigidbody2D player2Rb = GameObject.FindGameObjectWithTag("Player2")?.GetComponent<Rigidbody2D>();

        // Zeroed velocity plus a Static body type pins each player in place for the whole wait.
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

        if (player2Rb != null)
        {
            player2Rb.bodyType = RigidbodyType2D.Dynamic;
        }
        if (player1Rb != null)
        {
            player1Rb.bodyType = RigidbodyType2D.Dynamic;
        }

        // Players are found by tag again after the wait rather than reusing the earlier lookups.
        GameObject player1 = GameObject.FindGameObjectWithTag("Player1");
        GameObject player2 = GameObject.FindGameObjectWithTag("Player2");

        // A missing player is simply skipped, and the other one is still moved.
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
            // With a scale of 0 the random offset is always zero, which places every Links object
            // on the target itself.
            Vector2 randomOffset = Random.insideUnitCircle * 0f;
            chalice.transform.position = teleportTarget.position + new Vector3(randomOffset.x, randomOffset.y, 0f);
        }
    }
}
