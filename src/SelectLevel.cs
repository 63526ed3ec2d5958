/*
 * Opens the screen of the level saved under "selectedLevel", which defaults to 1.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
	public GameObject currentScreen;
	
	public void OnClick()
	{
		int selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
		LevelManager.SelectLevel(selectedLevel, currentScreen);
	}
}
