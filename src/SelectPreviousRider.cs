using UnityEngine;

/// <summary>
/// Moves from the saved rider, default 1, to the previous one, wrapping around.
/// </summary>
public class SelectPreviousRider : MonoBehaviour
{
	public GameObject currentScreen;

	public void OnClick()
	{
		int selectedRider = PlayerPrefs.GetInt("selectedRider", 1);
		RiderManager.SelectPreviousRider(selectedRider, currentScreen);
	}
}
