/*
 * Passes when the player's current target is gameUnit, inverted by not; a missing gameUnit logs a
 * warning and yields not.
 */
using UnityEngine;

public class TargetedByPlayerCondition : Condition {

	public GameUnit gameUnit;
	public bool not;

	public override bool OnCheckCondition (object o) {
		if (gameUnit) {
			if (PlayerTarget.instance.target == gameUnit) {
				return !not;
			}
		} else {
			Debug.LogWarning(name + " TargetedByPlayerCondition requires game unit reference", this);
		}
		return not;	
	}
}
