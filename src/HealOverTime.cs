using UnityEngine;

/// <summary>
/// Heals totalHealing/duration per second of tick time. For example, 10 over 5 s with 0.5 s ticks
/// heals 1 per tick.
/// </summary>
public class HealOverTime : UnitEffect {

	public UnitStat statToHeal = UnitStat.Health;
	public float totalHealing = 10f;
	
	protected override void OnTick () {
		float healingPS = totalHealing / duration;
		float healingPT = healingPS * deltaTickTime;
		unitStats.AugmentStat(statToHeal,healingPT);
	}
}
