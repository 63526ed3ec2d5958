using UnityEngine;

/// <summary>
/// Moves from the saved level, default 1, to the next one, wrapping around.
/// </summary>
public class SelectNextLevel : MonoBehaviour
{
	public GameObject currentScreen;

	public void OnClick()
	{
		int selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
		LevelManager.SelectNextLevel(selectedLevel, currentScreen);
	}
}
