/*
 * Passes when the player transform has a child effect tagged Poison.
 */
using UnityEngine;

public class PlayerIsPoisonedCondition : Condition {

	public override bool OnCheckCondition (object o) {
		Effect poisonEffect = Effect.GetChildEffectWithTag(Player.instance.transform, "Poison");
		if (poisonEffect != null) {
			return true;
		}
		return false;
	}
}
