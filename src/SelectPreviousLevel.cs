using UnityEngine;

/// <summary>
/// Moves from the saved level, default 1, to the previous one, wrapping around.
/// </summary>
public class SelectPreviousLevel : MonoBehaviour
{
	public GameObject currentScreen;

	public void OnClick()
	{
		int selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
		LevelManager.SelectPreviousLevel(selectedLevel, currentScreen);
	}
}
