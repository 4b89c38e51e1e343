/*
 * When either player enters this trigger, it overwrites the minimum zoom on the main camera's
 * CameraController, so later zoom clamping uses this new floor.
 */
using UnityEngine;

public class ChangeMinZoom : MonoBehaviour
{
    public float newMinZoom = 2f;

    private void OnTriggerEnter2D(Collider2D other){
        if (other.CompareTag("Player1") || other.CompareTag("Player2"))
        {
            Camera mainCamera = Camera.main;
            if (mainCamera != null)
            {
                CameraController cameraController = mainCamera.GetComponent<CameraController>();
                if (cameraController != null)
                {
                    cameraController.minZoom = newMinZoom;
                }
            }
        }
    }
}
