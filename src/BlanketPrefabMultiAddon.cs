/*
 * On finalize, places a randomly chosen prefab at each stored spawn position, drawing from the
 * prefabs array or from a random subset of it. Positions that conflict with ExclusivePositions are
 * zeroed first and zero locations are skipped, so Vector3.zero marks a position with nothing to
 * spawn. When markAsUnwalkable is set, each placed position is also marked on the terrain's
 * NavGrid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BlanketPrefabMultiAddon : BlanketPrefabsAddon 
{
	public GameObject[] prefabs;
	public int onlyPickNumber = 0;
	
	protected override void OnFinalize()
	{
		print ("finalizing multitree");
		if (spawnPositions == null)
		{
			print ("spawn positions doesn't exist for " + name);
		}
		if (prefabs != null && prefabs.Length > 0)
		{
			NavGrid navGrid = _islandGen.terrainTransform.GetComponent<NavGrid>();
			ExclusivePositions exPos = islandGenScript.GetComponent<ExclusivePositions>();
			
			if (exPos)
			{
				foreach (LocRot position in spawnPositions)
				{
					if (exPos.DoesPositionConflict(position.location, radius))
					{
						position.location = Vector3.zero;
					}
				}
			}

			List<GameObject> usePrefabs = new List<GameObject>();
			// Each pick is removed from tempList, so with five prefabs and onlyPickNumber 2 the
			// subset holds two distinct prefabs; 0, or a value at least the array length, uses all
			// prefabs.
			if (onlyPickNumber > 0 && onlyPickNumber < prefabs.Length)
			{
				List<GameObject> tempList = new List<GameObject>();
				tempList.AddRange(prefabs);
				for (int i=0; i < onlyPickNumber; i++)
				{
					int num = _rand.NextRange(0, tempList.Count-1);
					usePrefabs.Add(tempList[num]);
					tempList.RemoveAt(num);
				}
			}
			else
			{
				usePrefabs.AddRange(prefabs);
			}

			foreach (LocRot position in spawnPositions)
			{
				if (position.location != Vector3.zero)
				{
					int num = _rand.NextRange(0, usePrefabs.Count-1);

					InstantiateQueue.Enqueue(usePrefabs[num],_prefabFolder, position.location, position.rotation);
					if (markAsUnwalkable)
					{
						if (!navGrid)
						{
							print ("no nav grid");
						}
						if (position == null)
						{
							print ("no tree");
						}
						navGrid.MarkArea(position.location, radius, false);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Yields a frame whenever PerformanceMaster refuses another creation or deletion, spreading
	/// the destroys over several frames.
	/// </summary>
	protected override IEnumerator DespawnCoroutine(GameObject[] gameObjects)
	{
		for (int i = 0;i < gameObjects.Length;i++)
		{
			Destroy(gameObjects[i]);
			if (!PerformanceMaster.PermissionForOperation(PerformanceMaster.OperationsType.GameObjectCreationDeletion))
			{
				yield return null;	
			}
		}
	}
}
