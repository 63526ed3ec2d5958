using UnityEngine;

/// <summary>
/// Activates the linked object each time this one is enabled.
/// </summary>
public class SetActiveOnEnable : MonoBehaviour
{
    public GameObject gameObj;

    public void OnEnable()
    {
        gameObj.SetActive(true);
    }
}
