/*
 * Compares one stat against statThreshold, using the assigned UnitStats or else the nearest one up
 * from the argument's transform or this object's.
 */
using UnityEngine;

public class UnitStatCondition : Condition {

	public UnitStats unitStats;
	public UnitStat stat;
	public CompareType compareType;
	public float statThreshold;

	public override bool OnCheckCondition (object o) {
		var stats = unitStats;

		if (stats == null) {
			Transform trans = o as Transform;
			if (!trans) {
				trans = transform;
			}
			stats = trans.GetComponentInParent<UnitStats>();
		}

		if (stats != null) {
			return CompareHelper.Compare(stats.GetStat(stat), statThreshold, compareType);
		} else {
			Debug.LogError("UnitStatCondition "+name+" requires a unit stats reference", this);
		}

		// Missing stats log an error and the condition fails.
		return false;
	}
}
