/*
 * Each tick, drains staminaPerTick of combat stamina when the unit is tagged Player.
 */
using UnityEngine;


public class DrainCombatStaminaOverTime : UnitEffect{

	public float staminaPerTick = 1f;
	
	protected override void OnTick() {
		base.OnTick();
		if (gameUnit && gameUnit.CompareTag("Player")) {
			Player.combatStaminaController.UsePartialStamina(staminaPerTick);
			
		}
	}

	public override string description {
		get {
			if (tickLength > 0 && duration > 0) {	
				// Only whole ticks count. For example, duration 10, tickLength 3 and
				// staminaPerTick 2 give 3 ticks and 6 points.
				return string.Format("\nDrains {0} points of stamina over {1} seconds.", staminaPerTick * Mathf.Floor(duration / tickLength), duration);
			}
			return string.Empty;
		}
	}
}
