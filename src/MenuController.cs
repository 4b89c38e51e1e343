using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// Moves a one-step selection through menuItems with the stick and logs the chosen button.
/// </summary>
public class MenuController : MonoBehaviour
{
    public GameObject menu; // Verweis auf das Menü-Panel
    public Button[] menuItems; // Verweise auf die Buttons im Menü
    /// <summary>
    /// Index into menuItems, kept in the range 0 to Length - 1.
    /// </summary>
    private int selectedIndex = 0;

    private PlayerInput playerInput;

    private void Start()
    {
        playerInput = GetComponent<PlayerInput>();
        // The lambdas are never removed, so the subscriptions last as long as the action asset.
        playerInput.actions["Navigate"].performed += ctx => OnNavigate(ctx.ReadValue<Vector2>());
        playerInput.actions["Select"].performed += ctx => OnSelect();
    }

    private void OnNavigate(Vector2 inputVector)
    {
        // Beispiel: Einfaches Vor und Zurück mit dem linken Joystick
        float horizontalInput = inputVector.x;

        // The 0.5 dead zone ignores small stick drift; each performed event moves at most one
        // step.
        if (Mathf.Abs(horizontalInput) > 0.5f)
        {
            // Sign gives ±1, e.g. x = 0.8 moves right by one and x = -0.9 moves left by one.
            selectedIndex += (int)Mathf.Sign(horizontalInput);
            // Clamping stops at the ends without wrapping; an empty menuItems gives the range 0 to
            // -1.
            selectedIndex = Mathf.Clamp(selectedIndex, 0, menuItems.Length - 1);

            UpdateSelection();
            Debug.Log($"Joystick Input: {inputVector}");
        }

    }

    private void OnSelect()
    {
        // Hier wird die Leertaste verarbeitet
        // Zum Beispiel, um das ausgewählte Menü-Element auszuwählen
        ActivateSelectedItem();

        // Debug-Meldung zur Überprüfung
        Debug.Log("Select Button Pressed!");
    }
    private void UpdateSelection()
    {
        // Hier aktualisierst du die Auswahl im Menü, z.B. die Hervorhebung der ausgewählten Buttons
        for (int i = 0; i < menuItems.Length; i++)
        {
            // Only the selected button is interactable, which doubles as the highlight.
            menuItems[i].interactable = i == selectedIndex;
        }
    }

    private void ActivateSelectedItem()
    {
        // Gibt das ausgewählte Menü-Element aus
        Debug.Log("Selected Item: " + menuItems[selectedIndex].name);
    }

}
