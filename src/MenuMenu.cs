using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Forwards players joined through InputDuplicate to the Game and reveals the player display once a
/// start is possible.
/// </summary>
public class MenuMenu : MonoBehaviour
{
    public Game game;
    public GameObject playersGO;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an InputDuplicate in the scene when Start runs.
        FindObjectOfType<InputDuplicate>().onPlayerConnect.AddListener(AddPlayer);
    }

    private void AddPlayer(GameControls gc)
    {
        game.AddPlayer(gc);
        // Runs after AddPlayer so it uses the updated flag.
        playersGO.SetActive(game.canStartGame);
    }

    private void Update()
    {
        // Reads the old Input Manager, so this works beside the Input System only if both input
        // backends are enabled.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Lade die gewünschte Szene nach dem Drücken der Leertaste
            SceneManager.LoadScene("Game");
        }
    }
}
