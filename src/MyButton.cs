using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// While either Shift key is held, fires the event every frame, but only if this object carries
/// buttonTag.
/// </summary>
public class MyButton : MonoBehaviour
{
    public string buttonTag = "Button"; // Setze den Tag im Inspektor auf "Button"
    public UnityEvent onRightShiftPress;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Überprüfe, ob die rechte oder linke Umschalttaste gedrückt wird
        if (Input.GetKey(KeyCode.RightShift)|| Input.GetKey(KeyCode.LeftShift))

        {
            // Überprüfe, ob das Skript auf einem GameObject mit dem definierten Tag angehängt ist
            if (gameObject.CompareTag(buttonTag))
            {
                // Sende ein Signal aus, indem du das UnityEvent aufrufst
                onRightShiftPress.Invoke();
            }
        }
    }
    
}
