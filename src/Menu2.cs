using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Like Menu, but feeds Game2 and loads the "Game" scene on Space.
/// </summary>
public class Menu2 : MonoBehaviour
{
    public Game2 game;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an InputDispatcher in the scene when Start runs.
        FindObjectOfType<InputDispatcher>().onPlayerConnect.AddListener(AddPlayer);
    }

    private void AddPlayer(GameControls gc)
    {
        game.AddPlayer(gc);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Lade die gewünschte Szene nach dem Drücken der Leertaste
            SceneManager.LoadScene("Game");
        }
    }
}
