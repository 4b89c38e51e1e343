using UnityEngine;

public class RandomChildActivator : MonoBehaviour
{
  public Transform parentObject; // Reference to your parent object (GameObject)
  public GameObject[] objectsToDeactivateBefore; // Array of GameObjects to deactivate before activating the random child
  public GameObject objectToActivateBefore; // Reference to the GameObject to activate after the random child

  private GameObject lastActivatedChild;

  /// <summary>
  /// Either player tag starts a reroll, so each entry by either player shows a new random child.
  /// </summary>
  void OnTriggerEnter2D(Collider2D other)
  {
    if (other.CompareTag("Player1") || other.CompareTag("Player2"))
    {
      DeactivateObjects(objectsToDeactivateBefore); // Deactivate the objects before the child
      DeactivateAllChildren();
      
      lastActivatedChild = ActivateRandomChild();
      ActivateObject(objectToActivateBefore); // Activate the first object after the child
    }
  }

  /// <summary>
  /// The array must be set, since a null array throws in the foreach; null entries inside it are
  /// skipped.
  /// </summary>
  private void DeactivateObjects(GameObject[] objectsToDeactivate)
  {
    foreach (GameObject obj in objectsToDeactivate)
    {
      if (obj != null)
      {
        obj.SetActive(false);
      }
    }
  }

  private void ActivateObject(GameObject obj)
  {
    if (obj != null)
    {
      obj.SetActive(true);
    }
  }

  private void DeactivateAllChildren()
  {
    if (parentObject != null)
    {
      foreach (Transform child in parentObject)
      {
        child.gameObject.SetActive(false);
      }
    }
  }

  /// <summary>
  /// With a missing parent or no children this logs a warning and returns null.
  /// </summary>
  private GameObject ActivateRandomChild()
  {
    if (parentObject == null || parentObject.childCount == 0)
    {
      Debug.LogWarning("No children found to activate.");
      return null; // Return null if there are no children to activate
    }

    // The upper bound is left out, so with 4 children the index is 0 to 3.
    int randomIndex = Random.Range(0, parentObject.childCount);
    GameObject randomChild = parentObject.GetChild(randomIndex).gameObject;
    randomChild.SetActive(true);
    return randomChild; // Return the activated child object
  }
}
