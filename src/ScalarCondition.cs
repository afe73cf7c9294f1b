/*
 * Compares a Scalar's value against threshold, looking for a Scalar on this object when none is
 * set.
 */
using UnityEngine;

public class ScalarCondition : Condition {

	public Scalar targetScalar;
	public CompareType compareType;
	public float threshold;

	public override bool OnCheckCondition (object o) {
		if (targetScalar == null) {
			targetScalar = GetComponent<Scalar>();
		}
		if (targetScalar != null) {
			return CompareHelper.Compare(targetScalar.scalar, threshold, compareType);
		} else {
			// Without a Scalar an error is logged, but the condition still passes.
			Debug.LogError(name + " ScalarCondition requires a target scalar reference", this);
		}
		return true;
	}
}
