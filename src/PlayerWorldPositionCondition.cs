/*
 * Checks the player's grid cell against optional north-south and east-west thresholds; every
 * enabled check must pass, and with none enabled it passes.
 */
using UnityEngine;

public class PlayerWorldPositionCondition : Condition {
	public bool checkNorthSouth;
	public CompareType northSouthcompareType;
	public float northSouthThreshhold;

	public bool checkEastWest;
	public CompareType eastWestCompareType;
	public float eastWestThreshold;	

	public override bool OnCheckCondition (object o) {
		var gridLoc = IslandPlacement.instance.GetPlayerGridLoc();
		// A failed enabled check returns false at once, so the later check is skipped.
		if (checkNorthSouth && !CompareHelper.Compare((float)gridLoc.x, northSouthThreshhold, northSouthcompareType))
			return false;
		if (checkEastWest && !CompareHelper.Compare((float)gridLoc.y, eastWestThreshold, eastWestCompareType))
			return false;
	
		return true;
	}

}
