using UnityEngine;

public class ACInput : MonoBehaviour {
	public string cameraKey = "c";
	public string reverseCameraKey = "r";

	/// <summary>
	/// True only on the frame the camera key goes down.
	/// </summary>
	public bool GetCamera() {
		return Input.GetKeyDown(cameraKey);
	}

	/// <summary>
	/// True while the reverse-view key is held.
	/// </summary>
	public bool GetReverseCamera() {
		return Input.GetKey(reverseCameraKey);
	}
}
