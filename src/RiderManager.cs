/*
 * Rider picker that works like the level picker. Its static methods use the instance saved in
 * Start, save the rider under "selectedRider", swap the active rider screen and wrap past either
 * end. In debug mode, Start also zeroes the one-argument score and the scores of levels 1 to 8.
 */
using UnityEngine;

public class RiderManager : MonoBehaviour
{
	private static RiderManager riderManager;
	public GameObject[] riderScreens;
	public int totalRiders;
	
	
	public void Start()
	{
        if (ACPrefsManager.IsDebugMode())
        {
            ACPrefsManager.SetScore(0);
            ACPrefsManager.SetScore(1, 0);
            ACPrefsManager.SetScore(2, 0);
            ACPrefsManager.SetScore(3, 0);
            ACPrefsManager.SetScore(4, 0);
            ACPrefsManager.SetScore(5, 0);
            ACPrefsManager.SetScore(6, 0);
            ACPrefsManager.SetScore(7, 0);
            ACPrefsManager.SetScore(8, 0);
        }

		riderManager = this;
	}
	
	public static void SelectRider(int selectedRider, GameObject currentScreen)
	{
		PlayerPrefs.SetInt("selectedRider", selectedRider);
		// Riders count from 1, so rider 2 shows riderScreens[1].
		GameObject selected = riderManager.riderScreens[selectedRider - 1];
		if (currentScreen != selected)
		{
			selected.SetActive(true);
			currentScreen.SetActive(false);
		}
	}
	
	public static void SelectNextRider(int selectedRider, GameObject currentScreen)
	{
		selectedRider++;
		
		// With 4 riders, the next after 4 is 1 and the previous before 1 is 4.
		if (selectedRider > riderManager.totalRiders)
		{
			selectedRider = 1;
		}
		
		SelectRider(selectedRider, currentScreen);
	}
	
	public static void SelectPreviousRider(int selectedRider, GameObject currentScreen)
	{
		selectedRider--;
		
		if (selectedRider < 1)
		{
			selectedRider = riderManager.totalRiders;
		}
		
		SelectRider(selectedRider, currentScreen);
	}
}
