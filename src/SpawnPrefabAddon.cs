/*
 * Spawns copies of one prefab at the chosen locations under a PrefabFolder child created in Start,
 * queuing the instantiation through InstantiateQueue in OnFinalize. OnUnRun destroys the folder's
 * children over several frames, then reports completion.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class SpawnPrefabAddon : LocationChooserAddon 
{
	public GameObject prefab;
	public float scaleNormalDistScalar;

	private Transform _prefabFolder;

	protected override void OnRun()
	{
		GenerateLocations();
	}
	protected override void OnFinalize()
	{
		if (!prefab)
		{
			Debug.LogError("SpawnPrefabAddon " + name + " did not have a prefab reference.", this);
			return;
		}

		foreach (var locRot in _spawnPointLocRots)
		{
			if (locRot.location != Vector3.zero)
			{
				var scale = prefab.transform.localScale;
				if (scaleNormalDistScalar != 0f)
				{
					// Example: scalar 0.1 and a normal sample of 1.5 scale the prefab by 1.15.
					var scaleFactor = 1f + rand.NextNormalDistribution() * scaleNormalDistScalar;
					scale *= scaleFactor;
				}

				InstantiateQueue.Enqueue(prefab,_prefabFolder,locRot.location,locRot.rotation,scale,Space.Self);
			}
		}
	}
	protected override void OnUnRun()
	{
		var gameObjects = new List<GameObject>();
		// Children are copied to an array first so destroying them does not disturb the loop over
		// the folder.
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
	protected IEnumerator DespawnCoroutine(GameObject[] gameObjects)
	{
		for (int i = 0; i < gameObjects.Length; i++)
		{
			Destroy(gameObjects[i]);
            // Waits a frame whenever PerformanceMaster refuses the cost, spreading destruction
            // over frames.
            if(!PerformanceMaster.PermissionForOperation(10))
            {
				yield return null;
			}
		}

		UnRunComplete();
	}
}
