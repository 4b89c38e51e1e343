/*
 * This collects connected players' controls and, on each join, recomputes whether a game can start
 * and whether the one-player dispatcher is active. When the dispatcher is active, the new player's
 * OnePlayerMovement actions are routed to it; otherwise every player's routing to it is removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Game : MonoBehaviour
{
    private List<GameControls> players;

    public bool canStartGame { get; protected set; }
    public bool onePlayerGame { get; protected set; }

    public OnePlayerDispatcher onePlayerDispatcher;

    // Start is called before the first frame update
    void Start()
    {
        // AddPlayer adds to this list, so AddPlayer must not be called before Start has run.
        players = new List<GameControls>();
    }

    public void AddPlayer(GameControls controls)
    {
        players.Add(controls);
        // Both flags are true for one to six players; with seven players every comparison fails,
        // so both become false.
        canStartGame = players.Count == 1 || players.Count == 2 || players.Count == 3 || players.Count == 4 || players.Count == 5 || players.Count == 6;
        onePlayerGame = players.Count == 1 || players.Count == 2 || players.Count == 3 || players.Count == 4 || players.Count == 5 || players.Count == 6;

        Debug.Log("Can start game: " + canStartGame + " One player game: " + onePlayerGame);
        if (canStartGame)
        {
            onePlayerDispatcher.gameObject.SetActive(onePlayerGame);
            if (!onePlayerGame)
            {
                foreach (var p in players)
                {
                    p.OnePlayerMovement.RemoveCallbacks(onePlayerDispatcher);
                }
            }
            else
            {
                // Only the controls just added get the dispatcher callbacks; earlier players keep
                // whatever was set before.
                controls.OnePlayerMovement.SetCallbacks(onePlayerDispatcher);
            }
        }
    }
}
