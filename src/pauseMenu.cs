using UnityEngine;

public class pauseMenu : MonoBehaviour {
	public GameObject gameOverMenu;

	/// <summary>
	/// Stops time and shows the game-over menu.
	/// </summary>
	public void OnGameOver() {
		Time.timeScale = 0f;
		gameOverMenu.SetActive(true);
	}
}
