/*
 * While WaitMaster reports a wait, makes the rigidbody kinematic and holds the object at a
 * constant height above the moving ocean surface. Physics resumes when the wait ends.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class FreezeRigidbodyOnWait : MonoBehaviour {
	
	float _initialWaterOffset;
	
	void Start() {
		WaitMaster.instance.waitStart += OnWaitStart;
		WaitMaster.instance.waitEnd += OnWaitEnd;
	}
	
	void OnDestroy() {
		WaitMaster.instance.waitStart -= OnWaitStart;
		WaitMaster.instance.waitEnd -= OnWaitEnd;
	}
	
	void OnWaitStart() {
		GetComponent<Rigidbody>().isKinematic = true;
		
		var initialWaterHeight = OceanMaster.HeightAtGlobalLoc(transform.position);
		// For example, an object at y 3 over water at 1 keeps riding 2 above the surface.
		_initialWaterOffset = transform.position.y - initialWaterHeight;
		StartCoroutine(WhileWaitingCoroutine());
	}
	
	void OnWaitEnd() {
		// Also ends the height-tracking loop, which never exits on its own.
		StopAllCoroutines();
		GetComponent<Rigidbody>().isKinematic = false;
	}
	
	IEnumerator WhileWaitingCoroutine() {
		while(true) {
			var pos = transform.position;
			var waterHeight = OceanMaster.HeightAtGlobalLoc(pos);
			transform.position = new Vector3(pos.x, waterHeight + _initialWaterOffset, pos.z);
			
			yield return null;
		}
	}
}
