using UnityEngine;

/// <summary>
/// The camera's follow script: eases to target, facing the way target faces, or looking at
/// targetLook while the rider is ragdolling.
/// </summary>
public class SmoothFollowNew : MonoBehaviour {
	public Transform target;
	public Transform targetLook;
	public bool isTargetRagdolling = false;
	public GameObject playerPrefab;
	public float smoothTime = 0.3f;
	private Vector3 velocity = Vector3.zero;

	public void Update() {
		if (!target) {
			return;
		}
		transform.position = Vector3.SmoothDamp(transform.position, target.position, ref velocity, smoothTime);
		if (isTargetRagdolling && targetLook) {
			transform.LookAt(targetLook.position);
		}else {
			transform.rotation = target.rotation;
		}
	}

	/// <summary>
	/// Makes a new player bike at spawn and goes back to normal following; the new bike's ACPlayer
	/// sets the target when it starts.
	/// </summary>
	public GameObject RespawnPlayer(Transform spawn) {
		GameObject player = Instantiate(playerPrefab, spawn.position, spawn.rotation) as GameObject;
		isTargetRagdolling = false;
		targetLook = null;
		return player;
	}
}
