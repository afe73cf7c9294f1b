/*
 * Compares the player's time since being in water with threshold; fails when the player has no
 * PlayerSwim.
 */
using UnityEngine;

public class TimeSincePlayerInWaterCondition : Condition {

	public CompareType compareType;
	public float threshold;

	public override bool OnCheckCondition (object o) {
		var playerSwim = Player.instance.GetComponent<PlayerSwim>();
		if (playerSwim && CompareHelper.Compare(playerSwim.timeSinceInWater, threshold, compareType)) {
			return true;
		}

		return false;
	}
}
