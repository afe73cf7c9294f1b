/*
 * Passes when a BuffStats among the player's immediate children buffs stat; not starts true,
 * inverting this by default.
 */
using UnityEngine;

public class StatBuffedOnPlayerCondition : Condition {
	public UnitStat stat;
	public bool not = true;

	public override bool OnCheckCondition (object o) {
		var buffStats = Player.instance.transform.GetComponentsInImmediateChildren<BuffStats>();
		foreach (var buffStat in buffStats) {
			if (buffStat.HasStatBuff(stat)) {
				return !not;
			}
		}
		return not;
	}
}
