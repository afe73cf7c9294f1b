/*
 * When applied, hits the affected unit once with the configured HitMessage.
 */
using UnityEngine;

public class DamageEffect : UnitEffect {

	public HitMessage hitMessage;

	public override void Apply() {
		base.Apply();
		if (gameUnit) {
			gameUnit.OnGameUnitHit(hitMessage);
		}
	}
}
