/*
 * On Start, gives the unit a new stat with the listed base value for each entry, replacing any
 * stat already stored for that faction; a later entry for the same faction overwrites an earlier
 * one.
 */
using UnityEngine;

[RequireComponent(typeof(UnitFactionStats))]
public class UnitFactionStatsDefaults : MonoBehaviour {

	[System.Serializable]
	public struct UnitFactionStatDefaultValue
	{
		public FactionType type;
		[Range(-1000,1000)]
		public int val;
	}
	public UnitFactionStatDefaultValue[] defaultStats;


	public void Start()
	{
		UnitFactionStats unitFacStats = GetComponent<UnitFactionStats> ();
		if (unitFacStats) {
			foreach(var stat in defaultStats)
			{
				FactionStat factionStat = new FactionStat();
				factionStat.baseValue = stat.val;
				unitFacStats.stats[stat.type] = factionStat;
			}
		}
	}
}
