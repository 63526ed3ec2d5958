using UnityEngine;

public class SoundController : MonoBehaviour {

	/// <summary>
	/// Mutes or unmutes every sound on the player.
	/// </summary>
	public void Mute(bool mute) {
		foreach (AudioSource source in GetComponentsInChildren<AudioSource>()) {
			source.mute = mute;
		}
	}
}
