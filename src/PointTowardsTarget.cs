/*
 * Each frame while active, rotates this object so the chosen local axis, or its negative, points
 * at the target. The direction is measured from origin when set, otherwise from this object. The
 * target falls back to the player at Start.
 */
using UnityEngine;

public class PointTowardsTarget : MonoBehaviour {

	public enum PointAxis { x, y, z }

	[Tooltip("Defaults to the Player")]
	public Transform target;

	[Tooltip("Optional. If set to a transform, will point in the direction from the origin to the target.")]
	public Transform origin;

	[Tooltip("The axis of the transform that is to point to the target.")]
	public PointAxis pointAxis;

	public bool negativeAxis;

	public bool lockXZ = false;

	public bool isActive = true;

	void Start() {
		if(target == null) {
			if(Player.instance) {
				target = Player.instance.transform;
			}
		}
	}

	void Update() {

		if(isActive) {

			Vector3 lookDir;
			if(origin) {
				lookDir = (target.transform.position - origin.transform.position).normalized;
			} else {
				lookDir = (target.transform.position - transform.position).normalized;
			}

			// LookRotation aims local +Z. The local turns below bring +X (-90 about Y) or +Y (+90
			// about X) onto that direction instead.
			Quaternion lookRot = Quaternion.LookRotation(lookDir);
			transform.rotation = lookRot;

			switch(pointAxis) {
				case PointAxis.x:
					transform.Rotate(new Vector3(0, 1, 0), -90);
					// An extra 180 degrees points the negative axis at the target.
					if(negativeAxis) {
						transform.Rotate(new Vector3(0, 1, 0), 180);
					}
					break;
				case PointAxis.y:
					transform.Rotate(new Vector3(1, 0, 0), 90);
					if(negativeAxis) {
						transform.Rotate(new Vector3(1, 0, 0), 180);
					}
					break;
				case PointAxis.z:
					if(negativeAxis) {
						transform.Rotate(new Vector3(0, 1, 0), 180);
					}
					break;
			}
		}
	}
}
