using UnityEngine;

/// <summary>
/// Shows the target when either player enters; nothing here hides it again.
/// </summary>
public class ShowObject : MonoBehaviour
{
    public GameObject objectToShow;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player1") || other.CompareTag("Player2"))
        {
            // Aktivieren Sie das Ziel-GameObject beim Eintreten des Triggers
            objectToShow.SetActive(true);
        }
    }
}
