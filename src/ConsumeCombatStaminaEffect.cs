/*
 * On apply, spends staminaCost of combat stamina, but only if the affected unit is tagged Player.
 */
using UnityEngine;

public class ConsumeCombatStaminaEffect : UnitEffect {

	public float staminaCost = 50f;

	public override void Apply() {
		base.Apply();
		if (gameUnit && gameUnit.CompareTag("Player")) {
			Player.combatStaminaController.UsePartialStamina(staminaCost);
		}
	}

}
