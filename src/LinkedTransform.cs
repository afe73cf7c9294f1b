using UnityEngine;

/// <summary>
/// Links two objects: a master copies its position and rotation onto its partner every physics
/// step, and can optionally destroy the partner along with itself.
/// </summary>
public class LinkedTransform : MonoBehaviour {
	public LinkedTransform other;
	public bool master;
	public bool setParentNullOnAwake;
	
	public bool mirrorDestroy;
	
	void FixedUpdate() {
		if(master && other) {
			other.transform.position = transform.position;
			other.transform.rotation = transform.rotation;
		}
	}
	
	void Awake() {
		if(setParentNullOnAwake)
			transform.parent = null;
	}
	
	void OnDestroy() {
		if(mirrorDestroy && other) {
			GameObject.Destroy(other.gameObject);
		}
	}
}
