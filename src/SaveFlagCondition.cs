/*
 * Passes when the save flags contain flag, inverted by not.
 */
using UnityEngine;

public class SaveFlagCondition : Condition {
	public string flag;
	public bool not;

	public override bool OnCheckCondition (object o) {
		return SaveFlags.instance.HasFlag(flag) ^ not;
	}
}
