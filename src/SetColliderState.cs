/*
 * Enables or disables colliders. An empty list means all colliders on this object.
 */
using UnityEngine;
public class SetColliderState : MonoBehaviour, IAction {
	public Collider[] colliders;
	public bool newState;
	public void DoAction(object o) {
		if( colliders.Length < 1 ) {
			// The found colliders are cached, so colliders added later are not affected.
			colliders = GetComponents<Collider>();
		}
		foreach(Collider col in colliders) {
			col.enabled = newState;
		}
	}
}
