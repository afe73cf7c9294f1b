/*
 * Turns off the CharacterController's collision detection while the PlayerOnBoat event runs, and
 * turns it back on when that event ends.
 */
using UnityEngine;

public class DetectCollisionsOffOnBoat : MonoBehaviour {
	//causes problems with FPSInputController
	CharacterController cc;
	
	void Start () {
		cc = GetComponent<CharacterController>();
		
		var boatEvent = EventMaster.GetEvent("PlayerOnBoat");
		
		// If no event by that name exists, collisions are never toggled.
		if( boatEvent ) {
			boatEvent.startAction += DisableCollisionDetection;
			boatEvent.endAction += EnableCollisionDetection;
		}
	}
	
	void EnableCollisionDetection() {
		cc.detectCollisions = true;
	}
	
	void DisableCollisionDetection() {
		cc.detectCollisions = false;
	}
}
