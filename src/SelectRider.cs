using UnityEngine;

/// <summary>
/// Opens the screen of the rider saved under "selectedRider", which defaults to 1.
/// </summary>
public class SelectRider : MonoBehaviour
{
	public GameObject currentScreen;

	public void OnClick()
	{
		int selectedRider = PlayerPrefs.GetInt("selectedRider", 1);
		RiderManager.SelectRider(selectedRider, currentScreen);
	}
}
