/*
 * Conditions that read world state under keys joined into one string; the int version compares the
 * stored value with threshold.
 */
using UnityEngine;

public abstract class WorldStateCondition : Condition {
	public string[] keys = new string[1];
	public CompareType compareType;
}

public class WorldStateIntCondition : WorldStateCondition {
	public int threshold;

	public override bool OnCheckCondition (object o) {
		// Keys are joined end to end, e.g. "a" and "b" read "ab"; a missing key reads 0.
		int val = WorldState.instance.GetInt(keys);
		
		if (CompareHelper.Compare(val, threshold, compareType)) {
			return true;
		}
		
		return false;
	}
}
