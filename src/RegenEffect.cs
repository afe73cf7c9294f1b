/*
 * Adds amountPerTick to the chosen stat each tick, without scaling by tick time.
 */
using UnityEngine;

public class RegenEffect : UnitEffect {
	
	public float amountPerTick;
	public UnitStat stat = UnitStat.Health;

	protected override void OnTick() {
		unitStats.AugmentStat(stat,amountPerTick);
	}

}
