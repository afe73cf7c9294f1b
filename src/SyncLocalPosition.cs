/*
 * Copies target's local position to this object every frame; target defaults to the parent, and
 * without one the script disables itself.
 */
using UnityEngine;

public class SyncLocalPosition : MonoBehaviour {

	public Transform target;
	
	void Start () {
		if (!target){
			if (transform.parent){
				target = transform.parent;
			}
			else{
				Debug.LogError("SyncLocalPosition on " + name + " does not have a target. Disabling script");
				enabled = false;
			}
		}
	}
	
	void Update () {
		transform.localPosition = target.localPosition;
	}
}
