using UnityEngine;

public class RampingDOTEffect : UnitEffect {

	public HitMessage baseDamage;
	public HitMessage AdditionalPerTick;
	/// <summary>
	/// Scaling compounds, e.g. 1.1 grows the running damage by ten percent every tick.
	/// </summary>
	public float scalePerTick = 1f; //good for things that start at a trickle and ramp over time

	HitMessage _damage;
	
	protected override void OnTick() {
		base.OnTick();
		if (gameUnit) {
			// Damage builds up over the effect's life because it is not reset between ticks.
			_damage.Add(AdditionalPerTick);
			if (!Mathf.Approximately(scalePerTick,1f)) {
				_damage.ScalePowers(scalePerTick);
			}
			gameUnit.OnGameUnitHit(_damage);
		}
	}

	protected override void OnApply() {
		base.OnApply();
		// Starts from a copy so the running total never alters baseDamage.
		_damage = baseDamage.Copy();
	}
}
