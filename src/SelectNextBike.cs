using UnityEngine;

/// <summary>
/// A click forwards to the bike colour selector's next-bike step.
/// </summary>
public class SelectNextBike : MonoBehaviour
{
    public BikeColorSelector bikeColorSelector;

    public void OnClick()
    {
        bikeColorSelector.SelectNextBike();
    }
}
