/*
 * Each frame, turns the object to face along its rigidbody's direction of travel until the
 * rigidbody is gone.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class RotateAlongVelocityVector : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(Rotate());
	}
	
	IEnumerator Rotate() {
		// Waits one frame before checking for the rigidbody.
		yield return null;
		
		if(!GetComponent<Rigidbody>()) {
			Debug.LogError("Failed to rotate arrow because it doesn't have a rigid body attached");
			yield break;
		}
		
		while(GetComponent<Rigidbody>()) {
			Vector3 velocityVector = GetComponent<Rigidbody>().velocity.normalized;
			// A zero velocity has no direction, so the previous rotation is kept.
			if(velocityVector != Vector3.zero) {
				transform.rotation = Quaternion.LookRotation(velocityVector);
			}
			
			yield return null;
		}
	}
}
