using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads "Game" whenever Space is pressed.
/// </summary>
public class MenuMENU : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Lade die gewünschte Szene nach dem Drücken der Leertaste
            SceneManager.LoadScene("Game");
        }
    }
}
