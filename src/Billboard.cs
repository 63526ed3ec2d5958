/*
 * Each frame points the object away from the main camera, then rolls it 180 degrees.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {
  public Camera cameraToLookAt;

	private void Update () {
    Vector3 v = transform.position - Camera.main.transform.position;
    transform.LookAt(transform.position + v);
    transform.Rotate(0f, 0f, 180f);
	}
}
