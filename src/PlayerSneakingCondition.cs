/*
 * Passes when the player is crouching, inverted by not.
 */
using UnityEngine;

public class PlayerSneakingCondition : Condition {
	public bool not;

	public override bool OnCheckCondition (object o) {
		return Player.playerMovement.isCrouching ^ not;
	}
}
