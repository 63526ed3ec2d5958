/*
 * Each frame eases this object toward the parent's position using SmoothDamp with 0.01-second
 * smoothing.
 */
using UnityEngine;

public class ACLevel : MonoBehaviour {
	private Vector3 velocity = Vector3.zero;
	public Transform parent;

	public void Update() {
		transform.position = Vector3.SmoothDamp(transform.position,parent.position,ref velocity,.01f);
	}

}
