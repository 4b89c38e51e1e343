/*
 * On a physical collision with either player, hides this object, starts teleportation on the
 * linked GreenTel script if one is set, and after two seconds activates another object.
 */
using UnityEngine;

public class DeactivateActivateOnCollision : MonoBehaviour
{
  public GreenTel greenTelScript;
  public GameObject objectToReactivate; // Drag your other GameObject here

  public void OnCollisionEnter2D(Collision2D collision)
  {
    Debug.Log("Collision detected with: " + collision.gameObject.name);
    if (collision.gameObject.CompareTag("Player1") || collision.gameObject.CompareTag("Player2"))
    {
      Debug.Log("Collision with Player1 or Player2 detected!");
      gameObject.SetActive(false);
      // The method is looked up by its name string, so renaming ReactivateObject breaks this call.
      Invoke("ReactivateObject", 2f);
      
      if (greenTelScript != null) {
        greenTelScript.ActivateTeleportation();
      }
    }
  }

  //activates object afterwards
  private void ReactivateObject()
  {
    if (objectToReactivate != null)
    {
      objectToReactivate.SetActive(true);
    }
  }
}
