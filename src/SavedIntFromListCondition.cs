/*
 * Passes when the saved list under key contains val, inverted by not.
 */
using UnityEngine;

public class SavedIntFromListCondition : Condition {

	public string key;
	public int val;
	public bool not;
	
	public override bool OnCheckCondition (object o) {
		return SaveFlags.instance.ListContainsInt(key, val) ^ not;
	}
}
