/*
 * Holds the race scene's overlay effects: it hides the bonus-vision object, places unparented
 * copies of the soul-escape and blood-pool prefabs at a body's position with no rotation, and
 * switches the respawn effect on.
 */
using UnityEngine;

/// <summary>
/// The race scene's overlay effects.
/// </summary>
public class GameOverlayObject : MonoBehaviour {
	public GameObject bonusVision;
	public GameObject soulEscapePrefab;
	public GameObject bloodPoolPrefab;
	public GameObject respawnEffect;

	public void HideBonusVision() {
		bonusVision.SetActive(false);
	}

	public void ShowSoulEscape(GameObject body) {
		Instantiate(soulEscapePrefab, body.transform.position, Quaternion.identity);
	}

	public void ShowBloodPool(GameObject body) {
		Instantiate(bloodPoolPrefab, body.transform.position, Quaternion.identity);
	}

	public void ShowRespawnEffect() {
		respawnEffect.SetActive(true);
	}
}
