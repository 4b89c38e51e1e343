using UnityEngine;

/// <summary>
/// This has no behaviour; only its type is present.
/// </summary>
public class Web : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
