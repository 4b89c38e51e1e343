using UnityEngine;

/// <summary>
/// Plays the clip once only, the first time an object tagged "Player1" enters.
/// </summary>
public class SoundTrigger : MonoBehaviour
{
    public AudioClip soundToPlay; // Der Klang, der abgespielt werden soll
    private bool hasPlayed = false; // Überprüfen, ob der Klang bereits abgespielt wurde

    /// <summary>
    /// The 2D trigger callback, as the game's colliders are 2D.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Überprüfen, ob ein Spieler mit einem bestimmten Tag den Bereich betritt
        if (other.CompareTag("Player1") && !hasPlayed)
        {
            // Überprüfen, ob eine AudioSource-Komponente angehängt ist
            AudioSource audioSource = GetComponent<AudioSource>();
            if (audioSource != null && soundToPlay != null)
            {
                // Klang abspielen
                audioSource.PlayOneShot(soundToPlay);
                // Set only after playing succeeds, so a missing AudioSource or clip lets a later
                // entry try again.
                hasPlayed = true; // Setze den Status, um den Klang nur einmal abzuspielen
            }
        }
    }
}
