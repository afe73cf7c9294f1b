/*
 * Adds to a SpawnGroupAddon's spawn counts from the summed spawnCount of the linked blanket prefab
 * addons, read through two curves and truncated to int.
 */
using UnityEngine;

public class SpawnGroupAddonModifier : MonoBehaviour
{
	public BlanketPrefabsAddon[] blanketPrefabs;
	public float spawnScalar;
	public AnimationCurve minSpawnPerPrefab = new AnimationCurve(
		new Keyframe(0f, 0f, 0f, 0.2f),
		new Keyframe(100f, 20f, 0.2f, 0f)
	);
	public AnimationCurve maxSpawnPerPrefab = new AnimationCurve(
		new Keyframe(0f, 0f, 0f, 0.3f),
		new Keyframe(100f, 30f, 0.3f, 0f)
	);

	public virtual void ModifySpawnGroup(SpawnGroupAddon spawnGroup)
	{
		foreach (var bpa in blanketPrefabs)
		{
			// spawnScalar is not reset here, so the sum adds to its current value; a total of 100
			// gives +30 max and +20 min.
			spawnScalar += bpa.spawnCount;
		}
		spawnGroup.maxSpawnCount += (int)(maxSpawnPerPrefab.Evaluate(spawnScalar));
		spawnGroup.minSpawnCount += (int)(minSpawnPerPrefab.Evaluate(spawnScalar));
	}
}
