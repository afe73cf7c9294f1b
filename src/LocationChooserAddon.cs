/*
 * Picks random spawn points on an island's terrain that pass height, slope, noise and spacing
 * rules, storing each as a local position plus Euler rotation. GenerateLocations resets the list
 * and starts one sampling pass around the island center, or, when centerLocs is set, one pass per
 * location of that other chooser, chained through SetGenerated. Each pass samples inside
 * SaltLoom.RunAsync and queues SetGenerated back through SaltLoom.QueueOnMainThread. Only after
 * the last center is RunComplete called, with false when nothing was found and
 * runChildrenOnNoLocationsFound is off. Subclasses read _spawnPointLocRots in their finalize step.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class LocationChooserAddon : IslandGenPossibleNode 
{
	/// <summary>
	/// Tries per spawn point; Start replaces it with chooseLocationAttempts when that is 0 or more.
	/// </summary>
	[NonSerialized] public int _spawnAttemptsBeforeFailure = 20;
	public float minHeight = 60;
	public float maxHeight = 10000;
	public float minSlope = -1f;
	public float maxSlope = 40f;
	public bool randomizeRotation = true;
	public Vector3 spawnLocOffset = Vector3.zero;
	public LocationChooserAddon centerLocs;
	public int minSpawnPointCount;
	public int maxSpawnPointCount;
	/// <summary>
	/// If zero, uses the size of the island
	/// </summary>
	[Tooltip("If zero, uses the size of the island")]
	public float radiusFromCenter;
	public bool orientToSlope;
	public float leanScalar;
	/// <summary>
	/// Will default to the exclusive positions on the island gen game object
	/// </summary>
	[Tooltip("Will default to the exclusive positions on the island gen game object")]
	public ExclusivePositions exclusivePositions;
	public float exclusiveRadius;
	public bool ignoreOtherExclusiveRadii;
	public bool runChildrenOnNoLocationsFound;

	/// <summary>
	/// The default -1 leaves the 20 tries in place.
	/// </summary>
	public int chooseLocationAttempts = -1;

	protected List<LocRot> _spawnPointLocRots = new List<LocRot>();
	private int _centerIndex;
	private int _centerCount = 1;

	protected override void OnRun()
	{
		GenerateLocations();
	}
	public override void Start()
	{
		_centerIndex = 0;
		base.Start();
		if (chooseLocationAttempts > -1)
			_spawnAttemptsBeforeFailure = chooseLocationAttempts;
	}

	/// <summary>
	/// Converts a world point into this node's local space and keeps only X and Z.
	/// </summary>
	Vector2 GlobalV3ToLocalV2(Vector3 v3)
	{
		var localV3 = transform.InverseTransformPoint(v3);
		return new Vector2(localV3.x, localV3.z);
	}
	void GenerateLocationSet(Vector2 center)
	{
		// Every modifier must accept a candidate; a single rejection discards it.
		var perlinModifiers = GetComponents<SpawnGroupAddonPerlinModifier>();
		var islandOffset = transform.GetVirtualPosition();
		var hc = islandGenScript.heightmapCalculator;
		var radPosList = new List<RadiusPosition>();
		// This takes the component's own list, so accepted radii are appended to it and are seen
		// by any other chooser sharing that list.
		if (exclusivePositions)
		{
			radPosList = exclusivePositions.positions;
		}
		else
		{
			var islandExclusivePositions = islandGenScript.GetComponent<ExclusivePositions>();
			if (islandExclusivePositions)
				radPosList = islandExclusivePositions.positions;
		}
		
		// Drawn once per center, so with several centers each gets its own count.
		int spawnPointCount = rand.NextRange(minSpawnPointCount, maxSpawnPointCount);

		SaltLoom.RunAsync(() =>
		{
			for (int i = 0; i < spawnPointCount; i++)
			{
				int attempts = 0;
				// If every try fails the point is dropped, so the list can end up shorter than
				// spawnPointCount.
				while (attempts < _spawnAttemptsBeforeFailure)
				{
					attempts++;
					// Uniform point in a disc of radiusFromCenter around the center, in
					// terrain-local XZ.
					var rndInCircle = rand.NextInUnitCircle() * radiusFromCenter;
					rndInCircle += center;
					var value = new Vector3(rndInCircle.x, 0f, rndInCircle.y);
					var height = hc.HeightAtLocal(value);
					var slope = hc.SlopeAtLocal(value);
					// Height and slope bounds are inclusive.
					if (height >= minHeight && height <= maxHeight && slope <= maxSlope && slope >= minSlope)
					{
						bool valid = true;
						foreach (var mod in perlinModifiers)
						{
							if (!mod.CheckPerlin(value + islandOffset))
							{
								valid = false;
							}
						}
						// A noise rejection still uses up the attempt.
						if (!valid)
							continue;
					
						var locRot = new LocRot();
						locRot.rotation = Vector3.zero;
						// LookRotation points local Z along the surface normal, and the 90° turn
						// about X brings local Y onto it, so the object stands on the slope; the
						// optional yaw then spins it about that normal.
						if (orientToSlope)
						{
							var normal = hc.NormalAtLocal(value);
							var lookRot = Quaternion.LookRotation(normal);
							lookRot *= Quaternion.AngleAxis(90f, Vector3.right);
							if (randomizeRotation)
							{
								lookRot *= Quaternion.AngleAxis(rand.NextNormalized() * (360f), Vector3.up);
							}
							locRot.rotation = lookRot.eulerAngles;
						}
						else if (randomizeRotation)
						{ 
							// Random yaw over a full turn plus normally distributed tilt on X and
							// Z, scaled by leanScalar.
							locRot.rotation += new Vector3(rand.NextNormalDistribution()*leanScalar, rand.NextNormalized() * (360f), rand.NextNormalDistribution()*leanScalar);
						}
					
						// The heightmap height lifts the point onto the terrain before the fixed
						// offset is added.
						locRot.location = new Vector3(value.x, height, value.z);
						locRot.location += spawnLocOffset;
						if (exclusiveRadius > 0f)
						{
							var newRadPos = new RadiusPosition(locRot.location, exclusiveRadius);
							// A candidate whose circle overlaps a recorded one is retried unless
							// ignoreOtherExclusiveRadii is set.
							if (ignoreOtherExclusiveRadii || !newRadPos.Intersects(radPosList))
							{
								_spawnPointLocRots.Add(locRot);
								radPosList.Add(newRadPos);
								break;
							}
						}
						else
						{
							_spawnPointLocRots.Add(locRot);
							break;
						}
					}
				}
			}

			SaltLoom.QueueOnMainThread(() =>
			{
				SetGenerated();
			});
		});
	}

	void SetGenerated()
	{
		// increment center until it hit limit, failing early if the flag is set
		_centerIndex++;
		// Moves to the next center from centerLocs and starts another pass; results from all
		// passes collect in one list.
		if (_centerIndex < _centerCount)
		{
			Vector3 center = centerLocs.locations[_centerIndex].location;
			Vector2 center2d = new Vector2(center.x, center.z);
			GenerateLocationSet(center2d);
		}
		else if (_spawnPointLocRots.Count == 0 && !runChildrenOnNoLocationsFound)
		{
			RunComplete(false);
		}
		else
		{
			RunComplete();
		}
	}

	protected void GenerateLocations()
	{
		var terrainDataWrapper = new TerrainDataWrapper(islandGenScript.terrainData);

		// A non-positive radius covers the island: a terrain 1000 wide gives 500.
		if (radiusFromCenter <= 0f)
		{
			radiusFromCenter = terrainDataWrapper.dimensions.x / 2f;
		}
		// Uses dimensions.x for both axes of the center.
		var center = new Vector2(terrainDataWrapper.dimensions.x / 2f, terrainDataWrapper.dimensions.x / 2f);
		// A new list rather than Clear, so references taken from the locations property keep their
		// old contents.
		_spawnPointLocRots = new List<LocRot>();
		_centerIndex = 0;

		if (!centerLocs)
		{
			GenerateLocationSet(center);
		}
		else if (centerLocs.locations != null && centerLocs.locations.Count > 0)
		{
			_centerCount = centerLocs.locations.Count;
			Vector3 firstCenter = centerLocs.locations[0].location;
			Vector2 first2dCenter = new Vector2(firstCenter.x, firstCenter.z);
			GenerateLocationSet(first2dCenter);
		}
		else if (_spawnPointLocRots.Count == 0 && !runChildrenOnNoLocationsFound)
		{
			RunComplete(false);
			Debug.Log(name + " failed and not spawning children", this);
		}
		else
		{
			RunComplete();
		}
	}

	public List<LocRot> locations
	{
		get { return _spawnPointLocRots;}
	}
}
