/*
 * Adds each stat value to the player's UnitStats when the event starts and subtracts the same
 * values when it ends.
 */
using UnityEngine;

public class ModifyPlayerStatEvent : GameEvent {

	public UnitStatValue[] statMods;

	public override void OnStartEvent () {
		base.OnStartEvent ();

		UnitStats pStats = Framework.playerTransform.GetComponent<UnitStats>();

		foreach (UnitStatValue sv in statMods) {
			pStats.AugmentStat(sv.stat,sv.value);
		}

		print ("player stat event applied");
	}

	public override void OnEndEvent () {
		base.OnEndEvent ();

		UnitStats pStats = Framework.playerTransform.GetComponent<UnitStats>();
		
		foreach (UnitStatValue sv in statMods) {
			// GameEvent's isActive guard makes start and end alternate, so each addition is undone
			// once.
			pStats.AugmentStat(sv.stat,-sv.value);
		}
		
		print ("player stat event removed");
	}
}
