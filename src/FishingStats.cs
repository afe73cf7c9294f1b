using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's fishing bonuses, one per FishingStat, raised and lowered by affixes and effects.
/// Each one makes the fish it applies to likelier to bite (see FishingMaster.ChooseFish).
/// </summary>
public class FishingStats : Stats {

	public static readonly Dictionary<FishingStat, string> friendlyNames = new Dictionary<FishingStat, string>
	{
		{FishingStat.DeepSea, "Deep Sea"}
	};

	public void AugmentStat(FishingStat key, float augment) {
		base.AugmentStat((int)key, augment);
	}

	public float GetStat(FishingStat key) {
		return base.GetStat((int)key);
	}

	/// <summary>
	/// Falls back to the enum name for stats without an entry in friendlyNames.
	/// </summary>
	public static string GetFriendlyName(FishingStat stat) {
		string name;
		if (friendlyNames.TryGetValue(stat, out name)) {
			return name;
		}
		return stat.ToString();
	}
}
