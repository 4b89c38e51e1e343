using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene after a delay that can be cancelled before it ends.
/// </summary>
public class SceneChangerDel : MonoBehaviour
{
    public string sceneName;
    public float delayInSeconds = 5f;
    private Coroutine sceneChangeCoroutine;

    /// <summary>
    /// Calling again starts a second timer and keeps only the newest handle, so StopSceneChange
    /// cannot stop the earlier one.
    /// </summary>
    public void StartSceneChangeWithDelay()
    {
        // Starte die Coroutine, um nach einer Verzögerung die Szene zu ändern
        sceneChangeCoroutine = StartCoroutine(ChangeSceneWithDelay());
    }

    IEnumerator ChangeSceneWithDelay()
    {
        // Warte für die angegebene Verzögerung
        yield return new WaitForSeconds(delayInSeconds);

        // Die Szene wird nach der Verzögerung gewechselt
        ChangeScene(sceneName);
    }

    public void StopSceneChange()
    {
        // Stoppe die Coroutine, wenn sie aktiv ist, um den Szenenwechsel zu verhindern
        if (sceneChangeCoroutine != null)
        {
            StopCoroutine(sceneChangeCoroutine);
            // Clearing the handle lets a repeated stop do nothing.
            sceneChangeCoroutine = null;
        }
    }

    public void ChangeScene(string sceneName)
    {
        // Die Szene wird direkt gewechselt
        SceneManager.LoadScene(sceneName);
    }

}
