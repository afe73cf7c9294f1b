using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class used to get the friendly names of faction stat types.
/// </summary>
public static class FactionStatFriendlyNames 
{
	public static readonly Dictionary<FactionType, string> factionNames = new Dictionary<FactionType, string>
	{
		{FactionType.CommonPirates, "Common Pirates"},
		{FactionType.PiratePoachers, "Pirate Poachers"}
	};

	/// <summary>
	/// Falls back to the enum name for factions without an entry in factionNames.
	/// </summary>
	public static string GetName(FactionType factionType)
	{
		string friendlyName;
		if (factionNames.TryGetValue (factionType, out friendlyName)) {
			return friendlyName;
		}

		return factionType.ToString ();
	}
}
