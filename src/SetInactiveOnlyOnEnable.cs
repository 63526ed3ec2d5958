using UnityEngine;

/// <summary>
/// Keeps the linked object hidden while this one is enabled, and shows it again when this one is
/// disabled.
/// </summary>
public class SetInactiveOnlyOnEnable : MonoBehaviour
{
    public GameObject gameObj;

    public void OnEnable()
    {
        gameObj.SetActive(false);
    }

    public void OnDisable()
    {
        gameObj.SetActive(true);
    }
}
