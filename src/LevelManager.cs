/*
 * Small NGUI click and enable handlers, plus a level picker. The picker's static methods use the
 * instance stored in Start, so they work only after that Start has run. They save the chosen level
 * under "selectedLevel" and swap which level screen is active.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Disable Menu")]
public class DisableMenu : MonoBehaviour
{
	public GameObject currentObject;
	
	public void OnClick()
	{
		currentObject.SetActive(false);
	}
}
public class DisableOnAmazon : MonoBehaviour
{
    public void OnEnable()
    {
		if (Globals.isAmazonVersion) {
			this.gameObject.SetActive(false);
		}
    }
}

public class HideAdsOnClick : MonoBehaviour {

    public void OnClick()
    {
        Globals.hideAds();
    }
}
public class LevelManager : MonoBehaviour
{
	private static LevelManager levelManager;
	public GameObject[] levelScreens;
	public int totalLevels;
	
	public void Start()
	{
		levelManager = this;
	}
	
	public static void SelectLevel(int selectedLevel, GameObject currentScreen)
	{
		PlayerPrefs.SetInt("selectedLevel", selectedLevel);
		// Levels count from 1, so level 3 shows levelScreens[2].
		GameObject selected = levelManager.levelScreens[selectedLevel - 1];
		if (currentScreen != selected)
		{
			selected.SetActive(true);
			currentScreen.SetActive(false);
		}
	}
	
	public static void SelectNextLevel(int selectedLevel, GameObject currentScreen)
	{
		selectedLevel++;
		
		// Wraps around: with 5 levels, the next after 5 is 1 and the previous before 1 is 5.
		if (selectedLevel > levelManager.totalLevels)
		{
			selectedLevel = 1;
		}
		
		SelectLevel(selectedLevel, currentScreen);
	}
	
	public static void SelectPreviousLevel(int selectedLevel, GameObject currentScreen)
	{
		selectedLevel--;
		
		if (selectedLevel < 1)
		{
			selectedLevel = levelManager.totalLevels;
		}
		
		SelectLevel(selectedLevel, currentScreen);
	}
}
