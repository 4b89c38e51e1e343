using UnityEngine;

public class Toggle : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Inverte o estado ativo do GameObject ao qual este script esta anexado.
    /// </summary>
    public void ToggleActiv()
    {
        // Uses activeSelf, so the flag flips even when a parent is inactive.
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
