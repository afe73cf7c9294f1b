/*
 * Passes on another Conditional's CheckConditions result, inverted by not; an unset reference
 * gives not.
 */
using UnityEngine;

public class RemoteCondition : Condition {
	public Conditional remoteConditional;
	public bool not;

	public override bool OnCheckCondition (object o) {
		if (remoteConditional != null) {
			return remoteConditional.CheckConditions() ^ not;
		}
		return not;
	}
}
