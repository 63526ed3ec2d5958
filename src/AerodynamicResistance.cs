/*
 * Applies quadratic air drag each physics step: each local velocity axis gets a force of
 * -2·c·v·|v|.
 */
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour {
	public Vector3 coefficients = new Vector3(3.0f, 4.0f, 0.5f);
	
	void FixedUpdate () {
		Vector3 localVelocity = transform.InverseTransformDirection(rigidbody.velocity);
		Vector3 drag = new Vector3(Mathf.Abs(localVelocity.x), Mathf.Abs(localVelocity.y), Mathf.Abs(localVelocity.z));
		// For example, 10 m/s forward with z coefficient 0.5 gives -2·0.5·10·10 = -100 along local
		// z.
		Vector3 dragForce = Vector3.Scale(Vector3.Scale(localVelocity, drag), -2.0f * coefficients);
		
		rigidbody.AddForce(transform.TransformDirection(dragForce));
	}
}
