using UnityEngine;

/// <summary>
/// Swaps this object's sprite between two provider sprites and shows or hides a follower object to
/// match.
/// </summary>
public class AppearanceManager : MonoBehaviour
{
    public GameObject appearanceObject; // Das Objekt, das mitwandert
    public GameObject visibleSpriteProvider; // Das GameObject für den sichtbaren Sprite
    public GameObject invisibleSpriteProvider; // Das GameObject für den unsichtbaren Sprite

    /// <summary>
    /// Starts in the hidden state.
    /// </summary>
    private void Start()
    {
        // Standardmäßig das GameObject unsichtbar machen
        SetObjectVisibility(false);
    }

    /// <summary>
    /// Called every physics step by Movement, so it re-reads both sprites and moves the follower
    /// each time.
    /// </summary>
    public void SetObjectVisibility(bool isVisible)
    {
        // Überprüfen, ob das appearanceObject sichtbar oder unsichtbar sein soll
        if (isVisible)
        {
            // GameObject sichtbar machen und den Sprite ändern
            Sprite visibleSprite = GetVisibleSprite();
            // Setting the sprite comes first; a missing renderer only logs an error and the
            // follower is still shown.
            SetSprite(visibleSprite);

            // Setze die Position des appearanceObject auf die des aktuellen Objekts
            appearanceObject.transform.position = transform.position;

            // Aktiviere das appearanceObject, um es sichtbar zu machen
            appearanceObject.SetActive(true);
        }
        else
        {
            // GameObject unsichtbar machen und den Sprite ändern
            Sprite invisibleSprite = GetInvisibleSprite();
            SetSprite(invisibleSprite);

            // Deaktiviere das appearanceObject, um es unsichtbar zu machen
            appearanceObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns null and logs an error when the provider has no SpriteRenderer.
    /// </summary>
    private Sprite GetVisibleSprite()
    {
        // Finde die SpriteRenderer-Komponente am visibleSpriteProvider
        SpriteRenderer visibleSpriteRenderer = visibleSpriteProvider.GetComponent<SpriteRenderer>();
        if (visibleSpriteRenderer != null)
        {
            return visibleSpriteRenderer.sprite;
        }
        else
        {
            Debug.LogError("SpriteRenderer component not found on the visibleSpriteProvider object.");
            return null;
        }
    }

    /// <summary>
    /// Returns null and logs an error when the provider has no SpriteRenderer.
    /// </summary>
    private Sprite GetInvisibleSprite()
    {
        // Finde die SpriteRenderer-Komponente am invisibleSpriteProvider
        SpriteRenderer invisibleSpriteRenderer = invisibleSpriteProvider.GetComponent<SpriteRenderer>();
        if (invisibleSpriteRenderer != null)
        {
            return invisibleSpriteRenderer.sprite;
        }
        else
        {
            Debug.LogError("SpriteRenderer component not found on the invisibleSpriteProvider object.");
            return null;
        }
    }

    /// <summary>
    /// With a null sprite or no renderer, nothing changes and an error is logged.
    /// </summary>
    private void SetSprite(Sprite sprite)
    {
        // Finde die SpriteRenderer-Komponente
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null && sprite != null)
        {
            // Ändere den Sprite der SpriteRenderer-Komponente
            spriteRenderer.sprite = sprite;

            // Setze die Größe des SpriteRenderers auf die Skalierung des GameObjects
            spriteRenderer.size = new Vector2(transform.localScale.x, transform.localScale.y);
        }
        else
        {
            Debug.LogError("SpriteRenderer component not found on the object or sprite is null.");
        }
    }
}
