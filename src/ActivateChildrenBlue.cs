using UnityEngine;

public class ActivateChildrenBlue : MonoBehaviour
{
    public Transform parentObject; // Reference to your parent object (GameObject)
    public GameObject objectToDeactivateBefore; // Reference to the GameObject to deactivate before the random child is activated
    public GameObject objectToActivateBefore; // Reference to the GameObject to activate after the random child

    private GameObject lastActivatedChild;

    /// <summary>
    /// Only a "Player1" collider starts a reroll, and each entry picks a new random variant.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player1"))
        {
            // Order matters: the before-object goes off, every child is hidden, one random child
            // is shown, then the after-object is shown.
            DeactivateObject(objectToDeactivateBefore); // Deactivate the first object before the child
            DeactivateAllChildren();
            lastActivatedChild = ActivateRandomChild();
            ActivateObject(objectToActivateBefore); // Activate the first object after the child
        }
    }

    private void DeactivateObject(GameObject obj)
    {
        if (obj != null)
        {
            obj.SetActive(false);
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
    /// With a missing parent or no children this logs a warning and returns null, and no variant is
    /// shown.
    /// </summary>
    private GameObject ActivateRandomChild(){
        if (parentObject == null || parentObject.childCount == 0)
        {
            Debug.LogWarning("No children found to activate.");
            return null; // Return null if there are no children to activate
        }
        // The int overload of Random.Range leaves out the max, so with 3 children the index is 0,
        // 1 or 2.
        int randomIndex = Random.Range(0, parentObject.childCount);
        GameObject randomChild = parentObject.GetChild(randomIndex).gameObject;
        randomChild.SetActive(true);
        return randomChild; // Return the activated child object
    }
}
