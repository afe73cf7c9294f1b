/*
 * At start, lays out each configured iteration's positions on an evenly spaced square grid and
 * then instantiates its prefab at every position. DistributeEvenly must run before SpawnObjects,
 * because it fills the location array that spawning reads.
 */
using UnityEngine;

public class DistributionPushTest : MonoBehaviour 
{
	public DetailPlacementIteration[] detailObjects;

	// Use this for initialization
	void Start () 
	{
		foreach (DetailPlacementIteration iteration in detailObjects) 
		{
			iteration.DistributeEvenly();
		}
		
		SpawnAll();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void SpawnAll()
	{
		foreach (DetailPlacementIteration iteration in detailObjects)
		{
			iteration.SpawnObjects();
		}
	}
}

[System.Serializable]
public class DetailPlacementIteration
{
	public GameObject prefab;
	public float spacing, variance;
	public int countSqrt;
	public float scale;
	
	private LocRotScale[,] _locations;

	public void DistributeEvenly()
	{
		// countSqrt cells per side, so the total is its square: 4 gives 16 objects, spacing apart
		// along X and Z from the world origin.
		_locations = new LocRotScale[countSqrt, countSqrt];
		
		for (int z = 0; z < countSqrt; z++)
		{
			for (int x = 0; x < countSqrt; x++)
			{
				_locations[x, z] = new LocRotScale(new Vector3(x * spacing, 0, z * spacing));

				_locations[x, z].scale = new Vector3(scale, scale, scale);
			}
		}
	}
	
	public void SpawnObjects()
	{
		foreach (LocRotScale lrs in _locations)
		{
			GameObject go = Object.Instantiate(prefab, lrs.location, Quaternion.identity) as GameObject;
			go.transform.localScale = lrs.scale;
		}
	}
}
