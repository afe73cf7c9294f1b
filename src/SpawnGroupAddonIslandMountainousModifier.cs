/*
 * Sets a SpawnGroupAddon's min and max spawn counts from the island height and roughness on a
 * parent IslandStatistics, replacing rather than adding to the counts.
 */
using UnityEngine;

public class SpawnGroupAddonIslandMountainousModifier : SpawnGroupAddonModifier
{
	public float mountainousnessValue;

	public override void ModifySpawnGroup(SpawnGroupAddon spawnGroup)
	{
		var stats = GetComponentInParent<IslandStatistics>();
		if (stats != null)
		{ 
			mountainousnessValue = stats.maxIslandHeight / 500f;
			// islandRoughness ranges from 1.7 to 2.3 where max height is about 20 to 100
			mountainousnessValue = (mountainousnessValue + (stats.islandRoughness - 1.7f) / (0.6f)) / 1.8f;
			spawnGroup.maxSpawnCount = (int)(maxSpawnPerPrefab.Evaluate(mountainousnessValue));
			spawnGroup.minSpawnCount = (int)(minSpawnPerPrefab.Evaluate(mountainousnessValue));
		}
		else
		{
			Debug.LogError(name + ": SpawnGroupAddonIslandMountainousModifier didn't find IslandStatistics in parents", this);
		}
	}
}
