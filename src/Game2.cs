/*
 * Tracks the GameControls of joined players and, after each join, recomputes whether the count
 * allows a start (two or four) or counts as one-player (one or three). When a start is allowed,
 * both dispatchers are removed from every player's TwoPlayerMovement callbacks, and then the first
 * two players are bound to dispatcher A and dispatcher B. With four players, the third and fourth
 * keep no dispatcher callbacks. Start must run before AddPlayer, because Start creates the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Game2 : MonoBehaviour
{
    List<GameControls> players;

    public TwoPlayerDispatcher twoPlayerDispatcherA;
    public TwoPlayerDispatcher twoPlayerDispatcherB;
    public bool canStartGame { get; protected set; }
    public bool onePlayerGame { get; protected set; }
    // Start is called before the first frame update
    void Start()
    {
        players = new List<GameControls>();
    }

    public void AddPlayer(GameControls controls)
    {
        players.Add(controls);
        // Example: after the third join, Count is 3, so canStartGame is false and onePlayerGame is
        // true. A fourth join flips both.
        canStartGame = players.Count == 2 || players.Count == 4;
        onePlayerGame = players.Count == 1 || players.Count == 3;
        Debug.Log("Can start game: " + canStartGame+ " One player game: " + onePlayerGame);
        
        if (canStartGame)
        {
            twoPlayerDispatcherA.gameObject.SetActive(onePlayerGame);
            twoPlayerDispatcherB.gameObject.SetActive(onePlayerGame);
            
            
            if (!onePlayerGame)
            {   
                //for loop players, remove all callbacks
                foreach (GameControls player in players)
                {
                    player.TwoPlayerMovement.RemoveCallbacks(twoPlayerDispatcherA);
                    player.TwoPlayerMovement.RemoveCallbacks(twoPlayerDispatcherB);
                }
                
                players[0].TwoPlayerMovement.SetCallbacks(twoPlayerDispatcherA);
                players[1].TwoPlayerMovement.SetCallbacks(twoPlayerDispatcherB);
            }
            else
            {
                controls.TwoPlayerMovement.SetCallbacks(twoPlayerDispatcherA);
                controls.TwoPlayerMovement.SetCallbacks(twoPlayerDispatcherB);
            }
            
        }
    }
}
