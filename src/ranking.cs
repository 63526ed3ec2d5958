using UnityEngine;

public class ranking : MonoBehaviour {
	public bool isRagdolling = false;
	public Transform[] waypoints;
	private Transform checkpoint;

	/// <summary>
	/// A waypoint that the player enters becomes the last checkpoint; any other trigger is ignored.
	/// </summary>
	public void CheckForWaypointTrigger(Collider other) {
		foreach (Transform waypoint in waypoints) {
			if (waypoint == other.transform) {
				checkpoint = waypoint;
			}
		}
	}

	/// <summary>
	/// Moves t to the last checkpoint; with none reached yet, t stays where it is.
	/// </summary>
	public void GetCheckpointTransform(Transform t) {
		if (checkpoint != null) {
			t.position = checkpoint.position;
			t.rotation = checkpoint.rotation;
		}
	}
}
