using UnityEngine;
using BTree;

public class RecentlyDamagedCondLeaf : Behavior
{
	public string unitStatisticsDataKey = "UnitStatistics";
	public float timeThreshold = 1.0f; // if last damage was on a time less than or equal to this value ago, then unit was recently damaged.
	public bool not = false;

	#region Behavior implementation
	
	protected override BTStatus BehaviorUpdate ()
	{
		UnitStatistics stats = _data.GetObjectData<UnitStatistics>(unitStatisticsDataKey);
		// A missing stats reference always fails, even when not is set.
		if (stats && (Time.time < stats.lastDamagedTime + timeThreshold) ^ not) {
			return BTStatus.Success;
		} else {
			return BTStatus.Failure;
		}
	}
	
	#endregion
}
