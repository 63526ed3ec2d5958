using UnityEngine;

/// <summary>
/// Hides the linked object each time this one is enabled, and shows it again on click.
/// </summary>
public class SetInactiveOnEnableActiveOnClick : MonoBehaviour
{
    public GameObject gameObj;

    public void OnEnable()
    {
        gameObj.SetActive(false);
    }

    public void OnClick()
    {
        gameObj.SetActive(true);
    }
}
