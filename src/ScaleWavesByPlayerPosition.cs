/*
 * Chooses an ocean wave scale each time the grid position event fires, in three bands. The band is
 * coastal when the player's virtual position is on an island generator, shallow when the closest
 * island distance is 1, and open ocean otherwise. Within a band the scale follows wind strength or
 * is random, and OceanMaster blends to it over time seconds.
 */
using UnityEngine;

public class ScaleWavesByPlayerPosition : GridPositionEvent
{
	public float minCoastalScale = .5f;
	public float maxCoastalScale = 1f;

	public float minShallowScale = 1f;
	public float maxShallowScale = 2f;

	public float minOceanScale = 2f;
	public float maxOceanScale = 4f;

	public float time = 5f;

	public bool scaleWithWind = true;

	protected override void OnChangeGridPos()
	{
		if (Player.instance && IslandPlacement.instance && IslandPlacement.instance.GetGeneratorAtVirtual(Player.instance.transform.GetVirtualPosition()))
		{
			if (scaleWithWind)
			{
				ScaleWavesWithWind(minCoastalScale, maxCoastalScale);
			}
			else
			{
				ScaleWaves(minCoastalScale, maxCoastalScale);
			}
		}
		else if (IslandPlacement.instance.closestIslandDistance == 1)
		{
			if (scaleWithWind)
			{
				ScaleWavesWithWind(minShallowScale, maxShallowScale);
			}
			else
			{
				ScaleWaves(minShallowScale, maxShallowScale);
			}
		}
		else
		{
			if (scaleWithWind)
			{
				ScaleWavesWithWind(minOceanScale, maxOceanScale);
			}
			else
			{
				ScaleWaves(minOceanScale, maxOceanScale);
			}
		}
	}

	void ScaleWaves(float min, float max)
	{
		float scale = Random.Range(min, max);

		OceanMaster.ScaleWaves(scale, time);
	}

	void ScaleWavesWithWind(float min, float max)
	{
		// Lerp clamps strength/12, so strength 6 gives the band's midpoint (1.5 for shallow 1..2)
		// and 12 or more gives max.
		float scale = Mathf.Lerp(min, max, WindMaster.strength / 12f);

		OceanMaster.ScaleWaves(scale, time);
	}
}
