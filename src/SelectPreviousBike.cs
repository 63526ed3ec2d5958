using UnityEngine;

/// <summary>
/// A click forwards to the bike colour selector's previous-bike step.
/// </summary>
public class SelectPreviousBike : MonoBehaviour
{
    public BikeColorSelector bikeColorSelector;

    public void OnClick()
    {
        bikeColorSelector.SelectPreviousBike();
    }
}
