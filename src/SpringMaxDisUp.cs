using UnityEngine;

/// <summary>
/// Raises the cap on the first SpringJointController found, when SomeMethod is invoked.
/// </summary>
public class SpringMaxDisUp : MonoBehaviour
{
    [SerializeField]
    private float newMaxDistanceValue = 10f; // Dieser Wert kann im Unity-Editor bearbeitet werden

    private SpringJointController springJointController;
    void Start()
    {
        // Holen der SpringJointController-Instanz
        springJointController = FindObjectOfType<SpringJointController>();
    }

    // Diese Methode wird beim Triggern des anders Gameobjekts aufgerufen
    public void SomeMethod()
    {

        // Aufrufen der Methode zum Erhöhen des maximal möglichen Abstandes
        springJointController.IncreaseMaxDistance(newMaxDistanceValue);

    }
}
