/*
 * Stores a unit's FactionStat for each faction; reading or adding to a faction with no entry
 * creates a stat with base 0 and scalar 1 and stores it, so a first read returns 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitFactionStats : MonoBehaviour {

	public Dictionary<FactionType, FactionStat> stats = new Dictionary<FactionType, FactionStat>();

	public int GetValue(FactionType factionType)
	{
		return GetFactionStat (factionType).factionValue;
	}

	public void AddBaseValue(FactionType factionType, int amount)
	{
		FactionStat stat = GetFactionStat (factionType);
		stat.baseValue += amount;
	}

	public FactionStat GetFactionStat(FactionType factionType)
	{
		FactionStat value;
		if (stats.TryGetValue (factionType, out value)) {
			return value;
		}

		value = new FactionStat();
		stats[factionType] = value;
		return value;
	}
}
