/*
 * Adds amount to the chosen stat once, when the effect is removed. ScaleEffect multiplies amount,
 * so a scalar of 2 turns 10 into 20.
 */
using UnityEngine;

public class HealAfterTime : UnitEffect, IScalableEffect {

	public UnitStat stat = UnitStat.Health;
	public float amount = 10f;
	
	public void ScaleEffect (float scalar) {
		this.amount *= scalar;
	}

	protected override void OnRemove() {
		if (unitStats) {
			unitStats.AugmentStat(stat,amount);
		} else {
			print("no unit stats");
		}
		base.OnRemove();
	}
}
