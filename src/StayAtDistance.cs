using UnityEngine;

/// <summary>
/// Keeps this object in line between anchor and target, at most distance from the anchor, so a
/// far target (such as an island beacon) is still drawn in its direction.
/// </summary>
public class StayAtDistance : MonoBehaviour {
	/// <summary>
	/// Where the object stands for; it stays at the target when the target is within distance.
	/// </summary>
	public Transform target;
	public Transform anchor;
	public float distance = 500f;

	void LateUpdate() {
		if (!anchor) {
			return;
		}
		Vector3 toTarget = target.position - anchor.position;
		if (toTarget.sqrMagnitude > distance * distance) {
			toTarget = toTarget.normalized * distance;
		}
		transform.position = anchor.position + toTarget;
	}
}
