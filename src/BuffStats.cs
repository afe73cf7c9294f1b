/*
 * Adds each configured stat value to the unit's stats on apply, subtracts it again on remove, and
 * lists the values in the description.
 */
using UnityEngine;

public class BuffStats : UnitEffect {

	public UnitStatValue[] statBuffs;

	public bool HasStatBuff(UnitStat stat) {
		if (statBuffs != null) {
			foreach (UnitStatValue statvalue in statBuffs) {
				if (statvalue.stat == stat) {
					return true;
				}
			}
		}
		return false;
	}

	protected override void OnApply() {
		foreach (UnitStatValue statvalue in statBuffs) {
			unitStats.AugmentStat(statvalue);
		}
	}

	protected override void OnRemove() {
		foreach (UnitStatValue statvalue in statBuffs) {
			// A factor of -1 reverses exactly the amounts that OnApply added.
			unitStats.AugmentStat(statvalue,-1f);
		}
	}

	public override string description {
		get {
			string s = base.description;

			foreach (UnitStatValue statvalue in statBuffs) {
				s += "\n" + statvalue.value.ToString() + " " + statvalue.stat.ToString();
			}

			return s;
		}
	}
}
