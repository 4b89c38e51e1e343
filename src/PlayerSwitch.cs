using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem; // Add this line for Input System package

public class PlayerSwitch : MonoBehaviour
{
    [HideInInspector]
    public UnityEvent onPlayerSwitch;
    
    public GameObject player1; // Reference to Player 1
    public GameObject player2; // Reference to Player 2

    // Function to swap tags and layers between two players
    private void SwitchTagsAndLayers(GameObject go)
    {
        // Any tag other than "Player1" is read as "Player2", so an untagged object ends up as
        // "Player1".
        go.tag = go.CompareTag("Player1") ? "Player2" : "Player1";
        // Any layer other than the "Player1" layer becomes "Player1", not only the "Player2"
        // layer.
        go.layer = go.layer == LayerMask.NameToLayer("Player1") ? LayerMask.NameToLayer("Player2") : LayerMask.NameToLayer("Player1");
    }
    
    // Called by the input action event to switch players
    public void GetSwitchPlayers(InputAction.CallbackContext context)
    {
        // Only the performed phase swaps, so started and canceled callbacks of the same press do
        // nothing.
        if (context.performed)
        {
            // Switch tags and layers between Player 1 and Player 2
            SwitchTagsAndLayers(player1);
            SwitchTagsAndLayers(player2);
            onPlayerSwitch.Invoke();
        }
    }
}
