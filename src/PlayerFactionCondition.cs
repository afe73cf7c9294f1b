/*
 * Compares the player's standing with one faction against threshold using compareType.
 */
using UnityEngine;

public class PlayerFactionCondition : Condition {
	public FactionType faction;
	public CompareType compareType;
	public int threshold;
	public string playerFactionDataKey = "PlayerFaction";
	
	public override bool OnCheckCondition (object o) {
		UnitFactionStats stats = Player.faction;;
		if (stats) {
			int val = stats.GetValue(faction);

			if (CompareHelper.Compare(val, threshold, compareType)) {
				return true;
			}
		} else {
			// A missing player faction logs an error and the condition fails.
			Debug.LogError(name + " did not find reference to player faction.", this);
		}

		return false;
	}
}
