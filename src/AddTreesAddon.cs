using UnityEngine;
using System.Collections.Generic;

public class AddTreesAddon : Addon
{
	public bool AddonEnabled = true;
	public GameObject treePrefab;
	public float lowerTreeLine;
	public float steepnessThreshold;
	public float leanScalar = 5;

	/// <summary>
	/// The average distance between trees.
	/// </summary>
	public float treeSpread = 5;

	/// <summary>
	/// The max distance from natural spacing that trees are. This should always be less than
	/// treeSpread
	/// </summary>
	public float treeScatter = 2;
	public float perlinThreshold = 0.3f;
	public PerlinNoiseParameters perlinParams;

	private List<GameObject> _details = new List<GameObject>();
	private RandomLibraryIterator _rand;
	private TerrainData _terrainData;
	public TreeLocRot[,] treePositions;

	public class TreeLocRot{
		public Vector3 location;
		public Vector3 rotation;
		public TreeLocRot(Vector3 loc, Vector3 rot)
		{
			location = loc;
			rotation = rot;
		}

		public TreeLocRot()
		{	
		}
	};

	public void OnIslandDespawn()
	{
		foreach (GameObject det in _details.ToArray())
		{
			Destroy(det);
		}
		_details.Clear();
	}

	public override void OnRunAddon()
	{
		if (AddonEnabled)
		{
			_terrainData = IslandGenerator.Get(this).terrainData;

			GenerateTrees();
		}
		else
		{
			RunComplete();
		}
	}

	void GenerateTrees()
	{
		/* important note: you can't access unity functions from 
		   inside the new thread. global variables are allowed to get
		   loaded into the thread but modifying them there seems to cause 
		   issues */
		Vector3 virtualPos = transform.GetVirtualPosition();
		_rand = new RandomLibraryIterator(virtualPos.x, virtualPos.y);
		Vector3 islandPos = transform.position;
		TerrainDataWrapper tdataWrapper = new TerrainDataWrapper(_terrainData);

		SaltLoom.RunAsync(()=>{
			// One tree slot per treeSpread along the terrain width, on a square grid; e.g. width
			// 100 and spread 5 give 20 by 20 slots.
			int numTrees = Mathf.FloorToInt(tdataWrapper.dimensions.x / treeSpread);
			treePositions = new TreeLocRot[numTrees,numTrees];
			for (int h=0; h < numTrees; h++)
			{
				for (int w=0; w < numTrees; w++)
				{
					// Jitters each slot by up to treeScatter, which stays within a cell only while
					// it is below treeSpread.
					Vector2 offset = new Vector2(_rand.Next() * treeScatter, _rand.Next() * treeScatter);
					float xCoord = w/(float)numTrees * tdataWrapper.dimensions.x + offset.x;
					// Uses dimensions.x for both axes, so the grid assumes square terrain.
					float zCoord = h/(float)numTrees * tdataWrapper.dimensions.x + offset.y;
					Vector2 coord = HeightmapCalculator.LocalToGrid(new Vector2(xCoord, zCoord), tdataWrapper);

					Vector2 heightAndSlope = HeightmapCalculator.GetLocalHeightAndSlope(tdataWrapper, coord.x, coord.y);

					// Noise is sampled in virtual coordinates so neighbouring islands get continuous
					// forest patches, the same wherever the world's offset stands.
					float perlinValue = perlinParams.SampleNoise(xCoord + virtualPos.x, zCoord + virtualPos.z);

					if (heightAndSlope.x > lowerTreeLine &&
					    heightAndSlope.y < steepnessThreshold &&
					    perlinValue < perlinParams.threshold)
					{
						treePositions[w,h] = new TreeLocRot(new Vector3(xCoord + islandPos.x, heightAndSlope.x + islandPos.y, zCoord + islandPos.z), Vector3.zero);
					}
					else
					{
						// A zero location marks an empty slot; OnFinalize skips these.
						treePositions[w,h] = new TreeLocRot(Vector3.zero, Vector3.zero);
					}
				}
			}
			// Completion is handed back to the main thread because Unity objects can't be touched
			// from the worker.
			SaltLoom.QueueOnMainThread(()=>{RunComplete();});
		});
	}

	public override void OnFinalize()
	{
		if (!AddonEnabled)
		{
			return;
		}
		foreach(TreeLocRot tree in treePositions)
		{
			if(tree.location != Vector3.zero)
			{
				RecycleBin recycleBin = RecycleBinManager.GetRecycleBin(treePrefab);
				GameObject newTree = recycleBin.Add(tree.location, Quaternion.identity);
				// Random lean on x and z around zero and a full random yaw, taken from the same
				// seeded sequence.
				newTree.transform.eulerAngles = new Vector3(_rand.NextNormalDistribution()*leanScalar, _rand.NextNormalized()*360, _rand.NextNormalDistribution()*leanScalar);
				_details.Add(newTree);
			}
		}
	}
}
