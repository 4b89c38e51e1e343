/*
 * Quits the application after a configurable delay. A stored coroutine handle lets StopExit cancel
 * a quit that is still pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Exit_script : MonoBehaviour
{
    public float delayInSeconds = 2f;
    
    private Coroutine exitCoroutine;
    
    public void StartExitWithDelay()
    {
        // Calling this again overwrites the handle, so StopExit can then cancel only the most
        // recent coroutine.
        exitCoroutine = StartCoroutine(ExitWithDelay());
    }

    private IEnumerator ExitWithDelay()
    {
        yield return new WaitForSeconds(delayInSeconds);
        Exit();
    }

    public void StopExit()
    {
        if (exitCoroutine != null)
        {
            StopCoroutine(exitCoroutine);
            exitCoroutine = null;
        }
    }

    private void Exit()
    {
        Application.Quit();
    }
}
