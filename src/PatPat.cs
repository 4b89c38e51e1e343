/*
 * Plays a pat animation when E is pressed, choosing by this object's current tag: PatPat1 on
 * animPlayer1 for Player1, or PatPat2 on animPlayer2 for Player2.
 */
using UnityEngine;

public class PatPat : MonoBehaviour
{
    public Animation animPlayer1; 
    public Animation animPlayer2;

    private void Start()
    {
       
    }

    private void Update()
    {
        // Check for player 1 input
        if (gameObject.CompareTag("Player1"))
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                animPlayer1.Play("PatPat1");
            }
        }
        // Check for player 2 input
        else if (gameObject.CompareTag("Player2"))
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                animPlayer2.Play("PatPat2");
            }
        }
    }
}
