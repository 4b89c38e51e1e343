using UnityEngine;

public class AnimationTrigger : MonoBehaviour
{
    public GameObject triggerArea;
    public Animator areaAnimator;
    private bool animationStarted = false;

    // Start is called before the first frame update
    void Start()
    {
        // Get the Animator component attached to the trigger area
        areaAnimator = triggerArea.GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Check if the object entering the trigger is the player with tag "Player1" or "Player2"
        if (other.gameObject.CompareTag("Player1") || other.gameObject.CompareTag("Player2"))
        {
            // Player entered the trigger area
            Debug.Log("Entered trigger area: " + other.gameObject.name);
            StartAnimation();
            Debug.Log("Animation");
        }
    }

    void StartAnimation()
    {
        if (areaAnimator != null && !animationStarted)
        {
            Debug.Log("Starting Animation");
            areaAnimator.SetTrigger("Evil");
            animationStarted = true;
        }
    }
}
