using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Drives two spring joints to one shared distance from input and mirrors it on two UI markers.
/// </summary>
public class SpringJointController : MonoBehaviour
{
    private float distanceDelta;

    public float minDistance = 1f; // Minimaler Abstand
    public float maxDistance = 10f; // Maximaler Abstand
    public float distanceChangeSpeed = 1f; // Geschwindigkeit der Abstandsänderung

    public SpringJoint2D springJoint;
    public SpringJoint2D springJointtwo;
    public RectTransform pointA; // Verweis auf Punkt A (RectTransform für UI)
    public RectTransform pointB; // Verweis auf Punkt B (RectTransform für UI)

    void Update()
    {
        // Ändere den Abstand basierend auf der Eingabe
        springJoint.distance = Mathf.Clamp(springJoint.distance + (distanceChangeSpeed * distanceDelta * Time.deltaTime), minDistance, maxDistance);
        // The second joint copies the first, so both springs always match.
        springJointtwo.distance = springJoint.distance;

        // Berechne die UI-Position basierend auf dem aktuellen Abstand
        // Hier wird der Joint-Abstand zur Bewegung der UI-Elemente benutzt
        float position = (springJoint.distance - minDistance) / (maxDistance - minDistance);

        // The markers move apart symmetrically, up to ±120 on y.
        pointA.anchoredPosition = new Vector2(120f, position * 120);
        pointB.anchoredPosition = new Vector2(120f, position * -120);
    }

    // Liest die Eingabe für die Änderung des Abstands
    public void ExtendJointDistance(InputAction.CallbackContext context)
    {
        // Holds the last value until the next callback; a canceled event reads zero.
        distanceDelta = context.ReadValue<float>();
    }

    // Methode zum Erhöhen des maximal möglichen Abstandes
    public void IncreaseMaxDistance(float newMaxDistance)
    {
        // Replaces the cap and can also lower it; the next Update clamps the distance to it.
        maxDistance = newMaxDistance;
    }

}
