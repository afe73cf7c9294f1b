/*
 * Compares the saved integer under flagKey with threshold using compareType.
 */
using UnityEngine;

public class SaveFlagIntCondition : Condition {
	public string flagKey;
	public CompareType compareType;
	public int threshold;
	
	public override bool OnCheckCondition (object o) {
		int val;
		SaveFlags.instance.GetInt(flagKey, out val);

		if (CompareHelper.Compare(val, threshold, compareType)) {
			return true;
		}

		return false;
	}
}
