/*
 * Reparents this object under the main camera on Start so it moves with the view.
 */
using UnityEngine;

public class AttachToCamera : MonoBehaviour
{
    private Camera mainCamera;

    private void Start()
    {
        mainCamera = Camera.main;
        transform.SetParent(mainCamera.transform); // Follow the main camera
    }
}
