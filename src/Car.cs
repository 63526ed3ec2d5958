using UnityEngine;

public class Car : MonoBehaviour {
	private int nitro;

	public int GetNitro() {
		return nitro;
	}

	public void SetNitro(int count) {
		nitro = count;
	}

	/// <summary>
	/// Stops every sound on the bike.
	/// </summary>
	public void ClearAudioTriggers() {
		foreach (AudioSource source in GetComponentsInChildren<AudioSource>()) {
			source.Stop();
		}
	}
}
