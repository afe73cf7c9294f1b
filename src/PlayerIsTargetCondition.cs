/*
 * Passes when AITarget reports any having the player as target, inverted by not.
 */
using UnityEngine;

public class PlayerIsTargetCondition : Condition {
	public bool not;
	
	public override bool OnCheckCondition (object o) {
		if (AITarget.AnyHaveTarget(Player.instance.transform)) {
			return !not;
		}

		return not;
	}
}
