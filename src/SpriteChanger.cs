/*
 * Swaps this object's sprite between two assigned sprites each time the referenced PlayerSwitch
 * raises onPlayerSwitch.
 */
using UnityEngine;

public class SpriteChanger : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    public Sprite player1Sprite;
    public Sprite player2Sprite;
    public PlayerSwitch playerController;

    private void Start()
    {
        playerController.onPlayerSwitch.AddListener(SwitchSprites);
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void SwitchSprites()
    {
        // Any current sprite other than player1Sprite, including an unrelated starting one,
        // becomes player1Sprite; after that the two alternate.
        if (spriteRenderer.sprite == player1Sprite)
        {
            spriteRenderer.sprite = player2Sprite;
        }
        else
        {
            spriteRenderer.sprite = player1Sprite;
        }
    }
}
