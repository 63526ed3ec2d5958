using UnityEngine;

/// <summary>
/// Moves from the saved rider, default 1, to the next one, wrapping around.
/// </summary>
public class SelectNextRider : MonoBehaviour
{
	public GameObject currentScreen;

	public void OnClick()
	{
		int selectedRider = PlayerPrefs.GetInt("selectedRider", 1);
		RiderManager.SelectNextRider(selectedRider, currentScreen);
	}
}
