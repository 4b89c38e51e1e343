using UnityEngine;

/// <summary>
/// Forwards players joined through InputDispatcher to the Game.
/// </summary>
public class Menu : MonoBehaviour
{
    public Game game;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an InputDispatcher in the scene when Start runs, or this throws.
        FindObjectOfType<InputDispatcher>().onPlayerConnect.AddListener(AddPlayer);
    }

    private void AddPlayer(GameControls gc)
    {
        game.AddPlayer(gc);
    }
}
