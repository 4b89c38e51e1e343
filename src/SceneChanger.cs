using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads sceneName when Space is pressed.
/// </summary>
public class SceneChanger : MonoBehaviour
{
    public string sceneName;
    private void Update()
    {

        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Szene wechseln, wenn die Leertaste gedrückt wird
            ChangeScene(sceneName);
        }
    }

    /// <summary>
    /// The parameter hides the field; callers choose the scene.
    /// </summary>
    public void ChangeScene(string sceneName)
    {
        // Die Szene wird direkt gewechselt
        SceneManager.LoadScene(sceneName);
    }
}
