/*
 * Tests a point against the noise of the linked blanket prefab addons; LocationChooserAddon
 * rejects a candidate when any such modifier returns false.
 */
using UnityEngine;

public class SpawnGroupAddonPerlinModifier : MonoBehaviour
{
	public BlanketPrefabsAddon[] blanketPrefabs;
	public bool excludeFromAreas;

	public float perlinGrowAmount; // this will grow(or shrink) the threshold that the perlin at a location must be under/over to spawn

	public int SuccessesRequired = 1;

	public bool CheckPerlin(Vector3 location)
	{
		float spawnChance;
		int numberOfSuccessfulPasses = 0;
		foreach (var bpa in blanketPrefabs)
		{
			spawnChance = bpa.perlinParams.SampleNormalizedNoise(location.x, location.z);

			if (excludeFromAreas)
			{
				// In exclude mode a prefab that did not spawn counts one pass, and noise above the
				// threshold counts another, so one prefab can supply two.
				if (!bpa.didSpawn)
				{
					numberOfSuccessfulPasses++;
				}
				if (spawnChance>bpa.perlinThreshold+perlinGrowAmount)
				{
					numberOfSuccessfulPasses++;
				}
			}
			else
			{
				if (!bpa.didSpawn)
				{
					continue;
				}
				if (spawnChance < bpa.perlinThreshold + perlinGrowAmount)
				{
					numberOfSuccessfulPasses++;
				}
			}
		}
		// An empty array gives zero passes and fails unless SuccessesRequired is 0 or less.
		if (numberOfSuccessfulPasses >= SuccessesRequired)
			return true;
		return false;
	}
}
