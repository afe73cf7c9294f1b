/*
 * Passes when a FloatPoint2 is underwater, inverted by not; it uses the assigned one, then one on
 * this object found at Start, then the argument.
 */
using UnityEngine;

public class floatPointUnderwaterCondition : Condition {

	public FloatPoint2 fp;
	public bool not;

	public override bool OnCheckCondition (object o) {
		
		if (!fp) {
			fp = o as FloatPoint2;
		}
		
		if (fp) {
			if (not) {
				return !fp.isUnderwater;
			}

			return fp.isUnderwater;
		}

		return false;
	}

	protected override void Start () {
		base.Start();

		if (fp == null) {
			fp = GetComponent<FloatPoint2>();
		}
	}
}
