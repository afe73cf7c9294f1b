/*
 * Each tick, hits the unit with a copy of damagePerTick.
 */
using UnityEngine;

public class DamageOverTimeEffect : UnitEffect {

	public HitMessage damagePerTick;
	
	protected override void OnTick() {
		base.OnTick();
		if (gameUnit) {
			gameUnit.OnGameUnitHit(damagePerTick.Copy());
		}
	}

	public override string description {
		get {
			if (tickLength > 0 && duration > 0) {
				float power = damagePerTick.totalPower;
				int ticks = Mathf.FloorToInt(duration / tickLength);
				// Only whole ticks count. For example, duration 5, tickLength 2 and power 10 give
				// floor(2.5) = 2 ticks, shown as 20 damage.
				return string.Format("\nDeals {0} damage over {1} seconds", ticks * power, duration);
			}	

			return string.Empty;
		}
	}
}
