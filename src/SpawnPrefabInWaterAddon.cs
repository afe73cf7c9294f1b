/*
 * Places a prefab on the sea surface at random points over water at least minDepth deep, in a ring
 * between minDistanceFromCenter of the island radius and its edge. OnRun starts
 * GenerateLocationsCoroutine, which samples points, yields frames when PerformanceMaster refuses
 * budget and calls RunComplete at the end. OnFinalize hands each point to the prefab's recycle
 * bin, to be placed under the PrefabFolder child made in Start, and OnUnRun removes the folder's
 * children over frames. GenerateLocations does the same sampling inside SaltLoom.RunAsync and
 * completes through the main-thread queue.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class SpawnPrefabInWaterAddon : IslandGenPossibleNode
{
	public GameObject prefab;
	private Transform _prefabFolder;

	/// <summary>
	/// Fraction of the island radius: 0.5 keeps points between half the radius and the edge.
	/// </summary>
	public float minDistanceFromCenter = 0.5f;
	public float minDepth = 10f;

	public int minSpawnPointCount = 1;
	public int maxSpawnPointCount = 1;

	/// <summary>
	/// After 10 failed tries a point is dropped, so fewer than spawnPointCount may be placed.
	/// </summary>
	private int _spawnAttemptsBeforeFailure = 10;

	protected List<LocRot> _spawnPointLocRots = new List<LocRot>();

	protected override void OnRun()
	{
		StartCoroutine(GenerateLocationsCoroutine());
	}
	protected override void OnFinalize()
	{
		var recycleBin = RecycleBinManager.GetRecycleBin(prefab);
		foreach (var locRot in _spawnPointLocRots)
		{
			if (locRot.location != Vector3.zero)
			{
				// Unit scale; zero locations are skipped as empty points.
				var scale = new Vector3(1,1,1);
				recycleBin.AddToQueue(locRot.location, locRot.rotation, scale, _prefabFolder);
			}
		}
	}

	protected override void OnUnRun()
	{
		var gameObjects = new List<GameObject>();
		foreach (Transform t in _prefabFolder)
		{
			gameObjects.Add(t.gameObject);
		}
		StartCoroutine(DespawnCoroutine(gameObjects.ToArray()));
	}

	public override void Start()
	{
		base.Start();
		_prefabFolder = new GameObject("PrefabFolder").transform;
		_prefabFolder.parent = transform;
		_prefabFolder.localPosition = Vector3.zero;
	}

	void GenerateLocations()
	{
		_spawnPointLocRots = new List<LocRot>();

		var tdataWrapper = new TerrainDataWrapper(islandGenScript.terrainData);
		var islandWidth = tdataWrapper.dimensions.x;
		var islandCenter = new Vector2(islandWidth / 2f, islandWidth / 2f);
		// Half the terrain width, measured from the center at (width/2, width/2).
		var islandRadius = islandWidth * 0.5f;

		var hc = islandGenScript.heightmapCalculator;
		var seaLevel = OceanMaster.seaLevel;

		int spawnPointCount = rand.NextRange(minSpawnPointCount, maxSpawnPointCount);

		SaltLoom.RunAsync(() =>
		{
			for (int i = 0; i < spawnPointCount; i++)
			{
				int attempts = 0;
				while (attempts < _spawnAttemptsBeforeFailure)
				{
					attempts++;
					var rndInCircle = rand.NextInUnitCircle();
					var scaledVector = rndInCircle * (islandRadius * (1f - minDistanceFromCenter));
					// The distance from the center is R·(1 − (1 − m)·|p|): with R=500, m=0.5 and
					// |p|=0.6 the point lands 350 from the center.
					var xzPos = islandCenter + islandRadius * rndInCircle.normalized - scaledVector;

					var randomLocalPos = new Vector3(xzPos.x, 0f, xzPos.y);

					var height = hc.HeightAtLocal(randomLocalPos);
					// Positive when the terrain lies below sea level.
					var depth = seaLevel - height;

					if (depth >= minDepth)
					{
						var newLocRot = new LocRot();
						newLocRot.rotation = Vector3.zero;
						newLocRot.rotation += new Vector3(0f, rand.NextNormalized() * (360f), 0f);
						// Y is sea level, so the prefab sits on the water surface rather than on
						// the seabed.
						newLocRot.location = new Vector3(randomLocalPos.x, seaLevel, randomLocalPos.z);

						_spawnPointLocRots.Add(newLocRot);

						break;
					}
				}
			}

			SaltLoom.QueueOnMainThread(() =>
			{
				Debug.Log(name + " run complete", this);
				RunComplete();
			});
		});
	}
	IEnumerator GenerateLocationsCoroutine()
	{
		_spawnPointLocRots = new List<LocRot>();

		var tdataWrapper = new TerrainDataWrapper(islandGenScript.terrainData);
		var islandWidth = tdataWrapper.dimensions.x;
		var islandCenter = new Vector2(islandWidth / 2f, islandWidth / 2f);
		var islandRadius = islandWidth * 0.5f;

		var hc = islandGenScript.heightmapCalculator;
		var seaLevel = OceanMaster.seaLevel;

		int spawnPointCount = rand.NextRange(minSpawnPointCount, maxSpawnPointCount);

		int i = 0;
		while (i < spawnPointCount)
		{
			int attempts = 0;
			while (attempts < _spawnAttemptsBeforeFailure)
			{
				attempts++;
				var rndInCircle = rand.NextInUnitCircle();
				var scaledVector = rndInCircle * (islandRadius * (1f - minDistanceFromCenter));
				var xzPos = islandCenter+ islandRadius*rndInCircle.normalized - scaledVector;
				
				var randomLocalPos = new Vector3(xzPos.x,0f,xzPos.y);
				
				var height = hc.HeightAtLocal(randomLocalPos);
				var depth = seaLevel - height;
				
				if (depth >= minDepth)
				{
					var newLocRot = new LocRot();
					newLocRot.rotation = Vector3.zero;
					newLocRot.rotation += new Vector3(0f, rand.NextNormalized() * (360f), 0f);
					newLocRot.location = new Vector3(randomLocalPos.x, seaLevel, randomLocalPos.z);
					
					_spawnPointLocRots.Add(newLocRot);
					break;
				}
                // Only failed tries reach this check, since a success breaks out first.
                if(!PerformanceMaster.PermissionForOperation(20))
                {
					yield return null;
				}
			}
			i++;
		}
		
		RunComplete();
	}

	protected IEnumerator DespawnCoroutine(GameObject[] gameObjects)
	{
		for (int i =0;i  <gameObjects.Length; i++)
		{
			Destroy(gameObjects[i]);
            if (!PerformanceMaster.PermissionForOperation(10))
            {
				yield return null;
			}
		}

		UnRunComplete();
	}
}
