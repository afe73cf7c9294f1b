using UnityEngine;
using BTree;

/// <summary>
/// This condition returns success or failure if the health percentage of the
/// unit satisfies the compareType against the threshold value.
/// 0 is no health. 1 is full health.
/// </summary>
public class UnitStatHealthPercentageCondLeaf : Behavior {

	public CompareType compareType;

	[Range(0f,1f)]
	public float threshold = 0f;

	public string unitStatsDataKey = "UnitStats";

	#region Behavior implementation

	protected override BTStatus BehaviorUpdate ()
	{
		UnitStats unitStats = _data.GetObjectData<UnitStats>(unitStatsDataKey);

		// A missing stats reference or zero max health always fails.
		if (this.AssertNotNull(unitStats)) {
			float health = unitStats.GetStat(UnitStat.Health);
			float maxHealth = unitStats.GetStat(UnitStat.MaxHealth);

			if (!Mathf.Approximately(maxHealth, 0f)) {
				// E.g. 25 health of 100 max gives 0.25 to compare against the threshold.
				float healthPercent = health / maxHealth;
				
				if (healthPercent.Compare(threshold, compareType)) {
					return BTStatus.Success;
				} else {
					return BTStatus.Failure;
				}
			} else {
				Debug.LogError (name + ": maxhealth cannot be zero.", this);
			}
		}

		return BTStatus.Failure;
	}

	#endregion
}
