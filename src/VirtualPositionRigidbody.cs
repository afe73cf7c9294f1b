using UnityEngine;
using System.Collections;

//Updates and reverts the position of a rigidbody.
//Compensates for movement or lack thereof of the virtual reality frame of reference.
public class VirtualPositionRigidbody : VirtualPositionGameObject {
	/// <summary>
	/// State kept between BeforeReposition and the fixed step that restores the body.
	/// </summary>
	bool _kinematicBeforeMove;
	
	Vector3 _velocity, _angularVelocity;
	
	protected override void BeforeReposition () {
		base.BeforeReposition();
		
		//Toggle isKinematic to override collision errors
		if (GetComponent<Rigidbody>()){
			_velocity = GetComponent<Rigidbody>().velocity;
			_angularVelocity = GetComponent<Rigidbody>().angularVelocity;

			_kinematicBeforeMove = GetComponent<Rigidbody>().isKinematic;
			// The body is made kinematic while it is teleported, so the jump is not resolved as a
			// collision. One fixed step later its old state is put back.
			GetComponent<Rigidbody>().isKinematic = true;
			
			StartCoroutine(DisableKinematics());
		}
	}

	IEnumerator DisableKinematics(){
		yield return new WaitForFixedUpdate();
		//Set kinematics back
		if (GetComponent<Rigidbody>()){
			GetComponent<Rigidbody>().isKinematic = _kinematicBeforeMove;
			// Velocities are only restored on non-kinematic bodies, since kinematic ones do not
			// use them.
			if (!GetComponent<Rigidbody>().isKinematic){
				GetComponent<Rigidbody>().velocity = _velocity;
				GetComponent<Rigidbody>().angularVelocity = _angularVelocity;
			}
		}
	}
}
