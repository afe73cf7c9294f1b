/*
 * Decides which grid cells hold islands by comparing a RandomLibrary value keyed by each cell
 * against a threshold, then picks spawn constraints and a prefab for every island root cell. A
 * coroutine calls Check every five seconds, and Check spawns or despawns island generators around
 * the player when the conditions allow. Islands near the player spawn fully, farther ones spawn
 * terrain only, and those beyond the terrain range are removed from _islands. A counter tracks
 * generators still running and raises allIslandsSpawnedEvent when it returns to zero. Saving
 * stores the root cell of the island under the player, and loading hands the save prefix to that
 * island's generator when the generator is created.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;

public class IslandPlacement : Conditional, ISavable {
	
	/// <summary>
	/// Versions 0 and 2 draw from every child constraint, and version 1 first chooses a size and
	/// then draws from the small or large pool. Only version 2 uses the flat globalThreshold in
	/// Threshold.
	/// </summary>
	[Range(1, 2)]
	public int placementVersion = 1;
	
	public bool debugMode;
	public bool ignoreSavedSettings;
	
	public GameObject homeIsland;
	public bool dontSpawnHomeIsland; //this will override the homeIsland
	/// <summary>
	/// Length in meters of one side of a grid cell; world x and z are divided by it and floored to
	/// get a cell.
	/// </summary>
	public int gridSquareSize = 1024;
	
	public int islandSpawnRadius = 3;
	public int islandDespawnGridDistance = 5;
	
	/// <summary>
	/// Used only when positive: a cell whose x or y exceeds it in absolute value is never an
	/// origin, except (0,0).
	/// </summary>
	public int maxSpawnDistance = -1;
	
	public NoiseSampleParameters[] simplexParams;
	
	/// <summary>
	/// Noise above noiseThreshold is rescaled to the range 0..baseThreshold, so this is the highest
	/// chance the noise alone can give a cell.
	/// </summary>
	public float baseThreshold = 0.01f;
	public float noiseThreshold = 0.3f;
	
	/// <summary>
	/// Measured in cells; startAreaChanceDropoff is evaluated at distance/startAreaRadius, so its
	/// input runs from 0 to 1.
	/// </summary>
	public float startAreaRadius = 50f;
	public AnimationCurve startAreaChanceDropoff;
	
	public float terrainOnlyDistance = 3f;
	[Tooltip("Added to threshold for despawn distance")]
	public float despawnExtraMeters = 50f;
	
	public float globalThreshold = 0.1f;
	public bool useBonusChance = false;
	public float bonusChanceMaxDistance = 20f;
	public AnimationCurve bonusChanceVsDistance;
	/// <summary>
	/// Computed once in Awake, so later edits to bonusChanceMaxDistance have no effect until the
	/// next Awake.
	/// </summary>
	private float _sqrBonusChanceMaxDistance = 0f;
	
	
	public event System.Action allIslandsSpawnedEvent;
	public event System.Action playerGridLocChangedEvent;
	
	/// <summary>
	/// Raised with the clamped count each time the islandsCurrentlySpawning property is set;
	/// DespawnAll writes the field directly and raises nothing.
	/// </summary>
	public event System.Action<int> spawningIslandsCountChangeEvent;
	
	private enum islandSpawnStage {
		Full,
		
		TerrainOnly,
	}
	
	/// <summary>
	/// Keyed by island root cell; a size-2 island is stored once, under its lower-left cell.
	/// </summary>
	private Dictionary<GridPosition, IslandGenerator>  _islands = new Dictionary<GridPosition, IslandGenerator>();
	private GridPosition _lastGridLoc;
	/// <summary>
	/// The root of the last island the player stood on, used by CheckInternalConditions to skip
	/// repeated spawns.
	/// </summary>
	private GridPosition _lastIslandPlayerOn;
	
	private GameObject _islandFolder;
	private IslandSpawnConstraints[] _constraints;
	private IslandSpawnConstraints[] _smallIslands;
	private IslandSpawnConstraints[] _largeIslands;

	private int _islandsCurrentlySpawning = 0;
	public bool areIslandsCurrentlySpawning { get { if (_islandsCurrentlySpawning > 0) return true; return false; } }
	
	private int islandsCurrentlySpawning
	{
		get { return _islandsCurrentlySpawning; }
		set
		{
			// Clamped so that extra decrements can't make the count negative.
			_islandsCurrentlySpawning = Mathf.Max(value, 0);
			
			if (spawningIslandsCountChangeEvent != null)
				spawningIslandsCountChangeEvent(_islandsCurrentlySpawning);
		}
	}
	
	
	/// <summary>
	/// Far-off cell that no island normally has until OnLoad replaces it with the saved root.
	/// </summary>
	private GridPosition _islandToLoad = new GridPosition(99999, 99999);

	
	public static IslandPlacement instance;
	
	
	/// <summary>
	/// Updated only when the player's cell changes and playerGridLocChangedEvent has a subscriber;
	/// with range 1 it holds 0, 1, or 2 for none found.
	/// </summary>
	private int _closestIslandDistance = 0;
	public int closestIslandDistance { get { return _closestIslandDistance; } }

	
	private string _loadPrefix;

	#region PUBLIC

	/// <summary>
	/// Despawns terrain for every loaded island, empties the map and zeroes the counter without
	/// raising the count-change event.
	/// </summary>
	public void DespawnAll()
	{
		foreach (var kvp in _islands)
		{
			kvp.Value.DespawnTerrain();
		}
		
		_islands.Clear();
		
		_islandsCurrentlySpawning = 0;
	}
	
	
	public bool DoesContainIsland(GridPosition pos)
	{
		return DoesContainIsland(pos.x, pos.y);
	}
	
	public bool DoesContainIsland(GridPosition pos, out GridPosition root)
	{
		return DoesContainIsland(pos.x, pos.y, out root);
	}
	
	public bool DoesContainIsland(int x, int y)
	{
		GridPosition gp;
		return DoesContainIsland(x, y, out gp);
	}
	
	
	/// <summary>
	/// A size-2 island covers a 2x2 block whose root is the lower-left cell, so a cell is covered
	/// if it is an origin itself or if its left, lower or lower-left neighbour is the origin of an
	/// island of size greater than 1. Example: a large island rooted at (4,6) also covers (5,6),
	/// (4,7) and (5,7), and each of those returns root (4,6).
	/// </summary>
	public bool DoesContainIsland(int x, int y, out GridPosition gridpos)
	{
		// check this point first as it is cheapest (but you have to do it so it can be skipped later...)
		if (IsIslandSpawnOrigin(x, y))
		{
			gridpos = new GridPosition(x, y);
			return true;
		}
		
		
		for (int xi = x-1; xi <= x; xi++)
		{
			for (int yi = y-1; yi <= y; yi++)
			{
				if (xi == x && yi == y) continue;
				
				if (IsIslandSpawnOrigin(xi, yi))
				{
					var gridPosTest = new GridPosition(xi, yi);
					var constraints = GetConstraintsForGridLoc(gridPosTest);
					if (constraints != null && constraints.size > 1)
					{
						gridpos = new GridPosition(xi, yi);
						return true;
					}
				}
			}
		}
		

		// When no island covers the cell, the out value is a default GridPosition and must not be
		// used.
		gridpos = new GridPosition();
		return false;
	}
	
	// returns a big number if there is not a point within the range
	public int NearestIslandDistanceWithinRange(int x, int y, int range)
	{
		// Distance is Chebyshev (the larger axis gap), so range 1 scans a 3x3 block and returns 2
		// when nothing is found; each scan costs (2*range+1)^2 DoesContainIsland calls.
		int closest = range+1;
		for (int ix = x-range; ix <= x+range; ix++)
		{
			for (int iy = y-range; iy <= y+range; iy++)
			{
				if (DoesContainIsland(ix, iy))
				{
					int distY = Mathf.Abs(iy - y);
					int distX = Mathf.Abs(ix - x);
					int dist = Mathf.Max(distY, distX);
					
					if (dist < closest) closest = dist;
				}
			}
		}
		
		return closest;
	}
	
	// returns zero grid position if there is not a point within the range
	public GridPosition NearestIslandGridPosition(int x, int y, int range)
	{
		// Scans x then y in ascending order and replaces only on a strictly smaller distance, so
		// ties go to the first cell scanned.
		int closest = range+1;
		GridPosition pos = GridPosition.zero;
		
		for (int ix = x-range; ix <= x+range; ix++)
		{
			for (int iy = y-range; iy <= y+range; iy++)
			{
				if (DoesContainIsland(ix, iy))
				{
					int distY = Mathf.Abs(iy - y);
					int distX = Mathf.Abs(ix - x);
					int dist = Mathf.Max(distY, distX);
					
					if (dist < closest) 
					{
						closest = dist;
						pos = new GridPosition(ix, iy);
					}
				}
			}
		}
		
		return pos;
	}
	
	
	public bool IsIslandSpawnOrigin(int x, int y)
	{
		// The home cell is always an origin, whatever the threshold.
		if (x == 0 && y == 0) return true;
		
		if (maxSpawnDistance > 0)
		{
			if (Mathf.Abs(x) > maxSpawnDistance || Mathf.Abs(y) > maxSpawnDistance)
				return false;
		}
		
		// A cell is a candidate when its random value falls below its threshold; the checks below
		// then reject it if a neighbour's island would overlap it.
		float rand = RandomLibrary.NormalizedRand(x, y);
		if (rand < Threshold(x, y))
		{
			//Get the constraints for this point
			GridPosition gridPosTest = new GridPosition(x, y);
			
			var constraints = GetConstraintsForGridLoc(gridPosTest);
			if (constraints == null) {
				print ("1");
				return false;
			}
			
			
			
			//Check left
			if (IsIslandSpawnOrigin(x-1, y))
			{
				GridPosition testingPos = new GridPosition(x-1, y);
				var constraintsOther = GetConstraintsForGridLoc(testingPos);
				if (constraintsOther != null && constraintsOther.size > 1)
				{
					return false;
				}
			}
			
			//check left down
			if (IsIslandSpawnOrigin(x-1, y-1))
			{
				GridPosition testingPos = new GridPosition(x-1, y-1);
				var constraintsOther = GetConstraintsForGridLoc(testingPos);
				if (constraintsOther != null && constraintsOther.size > 1)
				{
					return false;
				}
			}
			
			//check down
			if (IsIslandSpawnOrigin(x, y-1))
			{
				GridPosition testingPos = new GridPosition(x, y-1);
				var constraintsOther = GetConstraintsForGridLoc(testingPos);
				if (constraintsOther != null && constraintsOther.size > 1)
				{
					return false;
				}
			}
			
			//just check diagonal
			if (constraints.size > 1)
			{
				if (RandomLibrary.Rand(x+1, y-1) < Threshold(x+1, y-1))
				{
					GridPosition testingPos = new GridPosition(x+1, y-1);
					var constraintsOther = GetConstraintsForGridLoc(testingPos);
					if (constraintsOther != null && constraintsOther.size > 1)
					{
						return false;
					}
				}
				if (RandomLibrary.Rand(x-1, y+1) < Threshold(x-1, y+1))
				{
					GridPosition testingPos = new GridPosition(x-1, y+1);
					var constraintsOther = GetConstraintsForGridLoc(testingPos);
					if (constraintsOther != null && constraintsOther.size > 1)
					{
						return false;
					}
				}
			}
			
			return true;
		}
		
		return false;
	}
	
	public bool IsIslandSpawnOrigin(GridPosition pos)
	{
		return IsIslandSpawnOrigin(pos.x, pos.y);
	}

	/// <summary>
	/// The same cell is looked up from many methods, so the result must depend only on the cell and
	/// the constraint settings. Only enabled constraints with a positive weight at the cell are
	/// eligible, and callers treat a null result as no island.
	/// </summary>
	public IslandSpawnConstraints GetConstraintsForGridLoc(GridPosition gridLoc)
	{
		IslandSpawnConstraints[] optConstraints;
		if (this.placementVersion == 0 || this.placementVersion == 2)
		{
			optConstraints = _constraints;
		}
		else 
		{
			int sizeToSpawn = ChooseIslandSize(gridLoc);
			
			optConstraints = sizeToSpawn == 1 ? _smallIslands : _largeIslands;
		}
		
		WeightedSelector<IslandSpawnConstraints> selector = new WeightedSelector<IslandSpawnConstraints>();
		foreach (IslandSpawnConstraints cons in optConstraints)
		{
			if (cons.enabled)
			{
				float weight = cons.GetWeight(gridLoc);
				if (weight > 0f)
				{
					selector.Add(cons, weight);
				}
			}
		}
		
		// Uses the same seed arguments (x+419, y+31) as ChooseIslandSize, scaled to this
		// selector's total weight.
		float chosenWeight = RandomLibrary.Range(gridLoc.x + 419, gridLoc.y + 31, 0f, selector.GetTotalWeight());
		
		var selection = selector.Select(chosenWeight);
		
		return selection;
	}
	
	/// <summary>
	/// Returns only a generator already in _islands for the island covering that position, and
	/// never spawns one.
	/// </summary>
	public IslandGenerator GetGeneratorAtVirtual(Vector3 globalPos)
	{
		GridPosition gridLoc = GlobalToGrid(globalPos);
		return GetSavedIslandGeneratorForGridLoc(gridLoc);
	}
	
	/// <summary>
	/// Flooring keeps negative coordinates correct: x = -1 with 1024-meter cells gives cell -1, not
	/// 0.
	/// </summary>
	public GridPosition GlobalToGrid(Vector3 globalPos)
	{
		float x = globalPos.x / gridSquareSize;
		float z = globalPos.z / gridSquareSize;
		
		return new GridPosition(Mathf.FloorToInt(x), Mathf.FloorToInt(z));
	}
	
	
	/// <summary>
	/// Handles the end of both terrain-only and full spawns, so it removes itself from whichever
	/// event it was attached to before decrementing the counter.
	/// </summary>
	public void OnIslandGeneratorDone(IslandGenerator igen)
	{
		igen.terrainAddonsCompleteEvent -= OnIslandGeneratorDone;
		// A full spawn still running keeps its handler when its terrain completes.
		if (igen.spawned)
			igen.OnSpawnCompleteObserver -= OnIslandGeneratorDone;
		
		islandsCurrentlySpawning--;
		
		if (islandsCurrentlySpawning == 0) 
		{
			if (allIslandsSpawnedEvent != null) allIslandsSpawnedEvent();
		}
		
	}

	/// <summary>
	/// Runs from CheckPlayerPositionCoroutine. Spawning and despawning happen only when
	/// CheckConditions passes, which includes CheckInternalConditions below.
	/// </summary>
	public void Check()
	{
		GridPosition gridLoc = GetPlayerGridLoc();
		
		if (gridLoc != _lastGridLoc)
		{
			_lastGridLoc = gridLoc;
			
			if (playerGridLocChangedEvent != null)
			{
				_closestIslandDistance = NearestIslandDistanceWithinRange(gridLoc.x, gridLoc.y, 1);
				playerGridLocChangedEvent();
			}
		}

		if (CheckConditions())
		{
			SpawnIslandsAroundWorldPos(Player.instance.transform.position);
			DespawnFarIslands();
		}

	}
	
	/// <summary>
	/// Unlike Check, this ignores the conditions, despawns before spawning, and records the player
	/// cell without raising playerGridLocChangedEvent.
	/// </summary>
	public void ForceSpawn()
	{
		GridPosition gridLoc = GetPlayerGridLoc();
		
		DespawnFarIslands();
		_lastGridLoc = gridLoc;
		SpawnIslandsAroundWorldPos(Player.instance.transform.position);
	}
	
	
	
	public GridPosition WorldToGrid(Vector3 loc)
	{
		Vector2 groupPos = WorldToPreciseGrid(loc);
		
		return new GridPosition(Mathf.FloorToInt(groupPos.x), Mathf.FloorToInt(groupPos.y));
	}
	
	// this is useful for knowing how far into the grid square your actor is
	public Vector2 WorldToPreciseGrid(Vector3 loc)
	{
		float gridSize = gridSquareSize;
		return new Vector2(loc.x/gridSize, loc.z/gridSize);
	}
	
	/// <summary>
	/// Gives the cell's lower-left corner at height 0 in global coordinates; callers convert it
	/// with VirtualPosition.VirtualToWorld before placing objects.
	/// </summary>
	public Vector3 GridToWorld(GridPosition loc)
	{
		return new Vector3((float) (loc.x * gridSquareSize), 0f, (float) (loc.y * gridSquareSize));
	}
	
	public bool InSameGrid(Transform t1, Transform t2)
	{
		return InSameGrid(t1.position, t2.position);
	}
	public bool InSameGrid(Vector3 v1, Vector3 v2)
	{
		GridPosition gloc1 = WorldToGrid(v1);
		GridPosition gloc2 = WorldToGrid(v2);
		
		if (gloc1 == gloc2)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// False when either position has no loaded generator, including when neither has one.
	/// </summary>
	public bool OnSameIsland(Transform t1, Transform t2)
	{
		IslandGenerator ig1 = GetGeneratorAtVirtual(t1.GetVirtualPosition());
		IslandGenerator ig2 = GetGeneratorAtVirtual(t2.GetVirtualPosition());
		
		if (ig1 == ig2 && ig1 != null)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Uses the player's virtual position, so the result stays stable when world coordinates are
	/// shifted.
	/// </summary>
	public GridPosition GetPlayerGridLoc()
	{
		return WorldToGrid(Player.instance.transform.GetVirtualPosition());
	}
	
	#endregion PUBLIC
	
	#region STATIC METHODS
	
	/// <summary>
	/// Requires instance to be set, which happens in Awake.
	/// </summary>
	public static Transform GetTerrainTransformAtVirtualPosition(Vector3 virtualPosition)
	{
		IslandGenerator igen = instance.GetGeneratorAtVirtual(virtualPosition);
		if (igen)
		{
			return igen.terrainTransform;
		}
		
		return null;
	}
	
	#endregion

	
	#region MONOBEHAVIOUR + ISAVABLE
	
	/// <summary>
	/// Returns false only while the player stays on the same island root, for example when walking
	/// from (4,6) to (5,7) on one large island. Over water it returns true on every call, and
	/// _lastIslandPlayerOn is not reset, so coming back to the last island from water returns
	/// false.
	/// </summary>
	protected override bool CheckInternalConditions (object o)
	{
		GridPosition gridLoc = GetPlayerGridLoc();
		
		GridPosition root;

		if ( DoesContainIsland(gridLoc.x, gridLoc.y, out root) )
		{
			if (root == _lastIslandPlayerOn)
			{
				return false;
			}
			
			_lastIslandPlayerOn = root;
			
			return true;
		}
		
		return true;
	}
	
	protected override void Awake ()
	{
		base.Awake ();
		
		instance = this;
		
		_sqrBonusChanceMaxDistance = bonusChanceMaxDistance * bonusChanceMaxDistance;
		
		// The constraint pools are read once here, so constraints added as children later are
		// never used.
		_constraints = GetComponentsInChildren<IslandSpawnConstraints>();
		BuildLargeAndSmallConstraintArrays();
		
		_islandFolder = new GameObject("IslandFolder");
		_islandFolder.transform.parent = transform;
		_islandFolder.transform.localPosition = Vector3.zero;
		_islandFolder.transform.rotation = Quaternion.identity;
		
		if (!debugMode)
		{
			// In debug mode the component is neither saved nor polled by the coroutine, so Check
			// and ForceSpawn must be called by other code.
			SaveMaster.RegisterSavable(this);
		}
	}
	
	protected override void Start()
	{
		base.Start();
		
		if (!debugMode)
		{
			StartCoroutine(CheckPlayerPositionCoroutine());
		}
	}
	
	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		
		instance = null;
	}
	
	#endregion
	
	/// <summary>
	/// Islands within the general range spawn fully and islands out to this range spawn terrain
	/// only; the option values 1 to 3 give 1000/500, 2000/750 and 3000/1000 meters.
	/// </summary>
	float modifiedTerrainThresholdMeters
	{
		get
		{
			switch (GameOptionsMaster.instance.islandSpawnDistance) {
			case 1: return 1000f;
			case 2: return 2000f;
			case 3: return 3000f;
			default: return 2000f;
			}
		}
	}
	
	float modifiedGeneralThresholdMeters
	{
		get
		{
			switch (GameOptionsMaster.instance.islandSpawnDistance) {
			case 1: return 500f;
			case 2: return 750f;
			case 3: return 1000f;
			default: return 1000f;
			}
		}
	}
	
	
	void ListKeys()
	{
		foreach (var kvp in _islands)
		{
			print("key: " + kvp.Key);
		}
	}
	
	
	/// <summary>
	/// Constraints whose size is neither 1 nor 2 end up in neither pool and are never chosen under
	/// version 1.
	/// </summary>
	private void BuildLargeAndSmallConstraintArrays()
	{
		_largeIslands = _constraints.Where( (n) => n.size == 2 ).ToArray();
		_smallIslands = _constraints.Where( (n) => n.size == 1 ).ToArray();
	}
	
	
	/// <summary>
	/// The weights per size add up by distance from the origin cell. Below 8 only size 1 (3.5) is
	/// possible. From 8 to 16 size 2 has 4 of 7.5, from 16 to 51 it has 4.5 of 8.5, and from 51 on
	/// it has 6 of 10.
	/// </summary>
	private int ChooseIslandSize(GridPosition gridLoc)
	{
		float distance = gridLoc.Distance(GridPosition.zero);
		
		WeightedSelector<int> sizeSelector = new WeightedSelector<int>();
		
		if (distance >= 8f)
		{
			sizeSelector.Add(2, 1f);
			sizeSelector.Add(2, 1f);
		}
		
		
		sizeSelector.Add(1, 2);
		sizeSelector.Add(1, 1);
		
		if (distance >= 8f)
		{
			sizeSelector.Add(2, 2);
		}
		
		sizeSelector.Add(1, 0.5f);
		if (distance >= 16f) 
		{
			sizeSelector.Add(1, 0.5f);
			sizeSelector.Add(2, 0.5f); 
		}
		
		
		if (distance >= 51f)
		{
			sizeSelector.Add(2, 1.5f);
		}
		
		float chosenWeight = RandomLibrary.Range(gridLoc.x + 419, gridLoc.y + 31, 0f, sizeSelector.GetTotalWeight());
		
		int recommendedSize = sizeSelector.Select(chosenWeight);
		
		return recommendedSize;
	}
	
	
	#region SAVABLE INTERFACE
	
	/// <summary>
	/// Writes nothing unless the player's cell is covered by a loaded island, so keys from an
	/// earlier save remain in that case.
	/// </summary>
	public void OnSave(string prefix)
	{		
		GridPosition playerPos = GetPlayerGridLoc();
		
		GridPosition posRoot;
		if (DoesContainIsland(playerPos.x, playerPos.y, out posRoot))
		{
			if (_islands.ContainsKey(posRoot))
			{
				IslandGenerator igen = GetSavedIslandGeneratorForGridLoc(posRoot);
				
				if (igen)
				{
					PlayerPrefs.SetInt(prefix + "CurrentIslandX", posRoot.x);
					PlayerPrefs.SetInt(prefix + "CurrentIslandY", posRoot.y);
					
					igen.OnSave(prefix);
				}
			}
		}
	}
	
	/// <summary>
	/// Only records the saved root and prefix; the island's own state is loaded in
	/// GetIslandGeneratorForGridLoc when a generator is created for that root, not for an island
	/// already in _islands.
	/// </summary>
	public void OnLoad(string prefix)
	{
		if (PlayerPrefs.HasKey(prefix + "CurrentIslandX"))
		{
			int x = PlayerPrefs.GetInt(prefix+"CurrentIslandX");
			int y = PlayerPrefs.GetInt(prefix+"CurrentIslandY");
			
			_islandToLoad = new GridPosition(x, y);
			_loadPrefix = prefix;
		}
	}
	
	public void OnDeleteSave(string prefix)
	{
		PlayerPrefs.DeleteKey(prefix + "CurrentIslandX");
		PlayerPrefs.DeleteKey(prefix + "CurrentIslandY");
	}
	
	/// <summary>
	/// Resolves the covering island's root first, so any cell of a large island finds its
	/// generator.
	/// </summary>
	IslandGenerator GetSavedIslandGeneratorForGridLoc(GridPosition gridLoc)
	{
		var positionForGridLoc = GridPosition.zero;
		
		if (DoesContainIsland(gridLoc.x, gridLoc.y, out positionForGridLoc))
		{
			if (_islands.ContainsKey(positionForGridLoc))
			{
				return _islands[positionForGridLoc];
			}
		}
		
		return null;
	}
	
	#endregion SAVABLE INTERFACE
	
	private IEnumerator CheckPlayerPositionCoroutine()
	{
		while(true)
		{
			Check();
			yield return new WaitForSeconds(5f);
		}
	}

	/// <summary>
	/// In fast load mode the island under the player spawns first as the center island, and the
	/// rest wait for OnFirstIslandGenDone; otherwise all nearby islands are requested at once.
	/// </summary>
	void SpawnIslandsAroundWorldPos(Vector3 worldPos)
	{
		Vector3 globalPos = VirtualPosition.WorldToVirtual(worldPos);
		GridPosition gridLoc = WorldToGrid(globalPos);
		
		if (GameOptionsMaster.instance.fastLoadMode)
		{
			GridPosition posRoot;
			if (DoesContainIsland(gridLoc.x, gridLoc.y, out posRoot))
			{
				SpawnIslandAtGridLoc(new GridPosition(posRoot.x, posRoot.y), islandSpawnStage.Full, true);
			}
			else {
				SpawnRemainingIslandsAroundWorldPos(worldPos);
			}
		}
		else
		{
			SpawnRemainingIslandsAroundWorldPos(worldPos);
		}
	}

	
	/// <summary>
	/// A large island is reached from up to four of its cells, and GetIslandGeneratorForGridLoc
	/// returns the existing generator on repeat visits. The distance is measured to the island's
	/// edge, so larger islands spawn sooner.
	/// </summary>
	void SpawnRemainingIslandsAroundWorldPos(Vector3 worldPos)
	{
		float terThres = modifiedTerrainThresholdMeters;
		
		var gridPosList = CriticalGridPositionsAroundGlobal(worldPos, terThres);
		foreach (var gridPos in gridPosList)
		{
			GridPosition posRoot;
			if (DoesContainIsland(gridPos.x, gridPos.y, out posRoot))
			{
				var islandCon = GetConstraintsForGridLoc(posRoot);
				// Falls back to size 1 when the root has no constraints, as the home cell may.
				var dist = IslandDistanceToPoint(posRoot, worldPos, islandCon != null ? islandCon.size : 1);
				
				if (dist < modifiedGeneralThresholdMeters)
				{
					SpawnIslandAtGridLoc(posRoot, islandSpawnStage.Full, false);
				}
				else if (dist < modifiedTerrainThresholdMeters)
				{
					SpawnIslandAtGridLoc(posRoot, islandSpawnStage.TerrainOnly, false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// The counter is raised only when RunGeneral or RunTerrain returns true, and every raise is
	/// paired with a handler that lowers it once.
	/// </summary>
	private void SpawnIslandAtGridLoc(GridPosition gridLoc, islandSpawnStage stage, bool isCenterIsland)
	{
		IslandGenerator igen = GetIslandGeneratorForGridLoc(gridLoc);
		
		if (igen != null)
		{
			if (isCenterIsland && GameOptionsMaster.instance.fastLoadMode)
			{
				if (igen.RunGeneral())
				{
					islandsCurrentlySpawning++;
					igen.OnSpawnCompleteObserver += OnFirstIslandGenDone;
				}
				else
				{
					// If the center island doesn't start, the remaining islands are requested
					// immediately instead of waiting for a completion event.
					SpawnRemainingIslandsAroundWorldPos(Player.instance.transform.position);
				}
			}
			else if (stage == islandSpawnStage.Full)
			{
				if (igen.RunGeneral())
				{
					islandsCurrentlySpawning++;
					igen.OnSpawnCompleteObserver += OnIslandGeneratorDone;
				}
			}
			else
			{
				if (igen.RunTerrain())
				{
					islandsCurrentlySpawning++;
					igen.terrainAddonsCompleteEvent += OnIslandGeneratorDone;
				}
			}
		}
		else
		{
			Debug.LogError("IslandGenScript was null in IslandPlacement.SpawnIslandAtGridLoc", this);
		}
	}
	
	
	/// <summary>
	/// Same counting as OnIslandGeneratorDone, followed by the spawn of the surrounding islands
	/// that fast load mode held back.
	/// </summary>
	void OnFirstIslandGenDone(IslandGenerator igen)
	{
		islandsCurrentlySpawning--;
		
		if (islandsCurrentlySpawning == 0) 
		{
			if (allIslandsSpawnedEvent != null) allIslandsSpawnedEvent();
		}
		
		igen.OnSpawnCompleteObserver -= OnFirstIslandGenDone;
		
		SpawnRemainingIslandsAroundWorldPos(Player.instance.transform.position);
	}
	
	
	/// <summary>
	/// Creates the generator lazily at the virtual-to-world position of the cell corner and
	/// registers it under gridLoc. With no prefab nothing is stored, and the method logs and
	/// returns null.
	/// </summary>
	public IslandGenerator GetIslandGeneratorForGridLoc(GridPosition gridLoc)
	{
		IslandGenerator igenScript = null;
		if (!_islands.ContainsKey(gridLoc))
		{
			var prefab = GetPrefabForGridLoc(gridLoc);
			if (prefab)
			{
				Vector3 globalPos = GridToWorld(gridLoc);
				Vector3 spawnPos  = VirtualPosition.VirtualToWorld(globalPos);
				
			   	GameObject islandObject = Instantiate(prefab, spawnPos, Quaternion.identity) as GameObject;
				
				islandObject.AddComponent<VirtualPositionGameObject>();
				
				islandObject.name += gridLoc.ToString();
				islandObject.transform.parent = _islandFolder.transform;
				
				igenScript = islandObject.GetComponent<IslandGenerator>();
				
				_islands.Add(gridLoc, igenScript);
				
				
				
				// Applies a pending save to the island the player stood on when the save was made.
				if (_islandToLoad == gridLoc) 
				{
					igenScript.OnLoad(_loadPrefix);
					_loadPrefix = string.Empty;
				}
			}
		}
		else
		{
			igenScript = _islands[gridLoc];
		}
		
		if (igenScript == null)
		{
			Debug.LogError("Island Generator for loc " + gridLoc.ToString() + " was null", this);
		}
		
		return igenScript;
	}
	
	
	
	/// <summary>
	/// Constraints are tested as UnityEngine objects, so a destroyed constraint counts as missing
	/// and null means no island at that cell.
	/// </summary>
	GameObject GetPrefabForGridLoc(GridPosition gridLoc)
	{
		if (gridLoc == GridPosition.zero) 
		{
			if (dontSpawnHomeIsland)
			{
				return null;
			}
			
			return homeIsland;
		}
		
		var constraints = GetConstraintsForGridLoc(gridLoc);
		if (constraints && constraints.islandGenPrefab)
		{
			return constraints.islandGenPrefab;
		}
		
		return null;
	}

	
	#region THRESHOLD
	
	/// <summary>
	/// Version 2 returns globalThreshold plus the bonus curve inside bonusChanceMaxDistance.
	/// Otherwise the strongest simplex sample is kept and rescaled: with noiseThreshold 0.3 and
	/// baseThreshold 0.01, a sample of 0.65 gives (0.35/0.7)*0.01 = 0.005.
	/// </summary>
	public float Threshold(int x, int y)
	{
		if (placementVersion == 2)
		{
			if (useBonusChance)
			{
				float sqrDist = (new Vector2(x, y)).sqrMagnitude;
				
				if (sqrDist < _sqrBonusChanceMaxDistance)
				{
					float dist = Mathf.Sqrt(sqrDist);
					return globalThreshold + bonusChanceVsDistance.Evaluate(dist);
				}
				else
				{
					return globalThreshold;
				}
			}
			else 
			{
				return globalThreshold;
			}
		}
		
		float thresh = 0.00f;
		
		foreach (NoiseSampleParameters p in simplexParams)
		{
			thresh = Mathf.Max(p.NormalizedSimplexSampleValue(x, y), thresh);
		}
		
		
		if (thresh < noiseThreshold) thresh = 0;
		else
		{
			float remainder = (thresh - noiseThreshold) / (1 - noiseThreshold);
			remainder *= baseThreshold;
			thresh = remainder;
		}

		// A distance in cells.
		float distance = (new Vector2(x, y)).magnitude;
		
		// Inside the start area the dropoff curve acts as a floor; with radius 50 at distance 25
		// it is evaluated at 0.5 and the larger of the two values wins.
		if (distance < startAreaRadius) 
		{
			thresh = Mathf.Max(startAreaChanceDropoff.Evaluate(distance/startAreaRadius), thresh);
		}
		
		return thresh;
	}
	
	#endregion THRESHOLD
	
	#region SPAWN + DESPAWN 
	
	/// <summary>
	/// Subtracting despawnExtraMeters delays removal: with a 2000-meter terrain range and 50 extra
	/// meters, an island is removed only past 2050 meters. Keys are removed after the loop because
	/// the dictionary can't change during enumeration.
	/// </summary>
	void DespawnFarIslands()
	{
		List<GridPosition> despawnedGridLocs = new List<GridPosition>();
		
		var globalTransform = Player.instance.transform;
		
		foreach (var kvp in _islands)
		{
			var islandSize = kvp.Value.gridSize;
			
			float dist = IslandDistanceToPoint(kvp.Key, globalTransform.position, islandSize) - despawnExtraMeters;
			
			if (dist > modifiedTerrainThresholdMeters)
			{
				var igen = kvp.Value;
				igen.DespawnTerrain();
				
				despawnedGridLocs.Add(kvp.Key);
			}
			else if (dist > modifiedGeneralThresholdMeters)
			{
				var igen = kvp.Value;
				igen.DespawnGeneral();
			}
		}
		
		
		foreach (var item in despawnedGridLocs)
		{
			_islands.Remove(item);
		}
	}
	
	
	// returns distance in meters
	float IslandDistanceToPoint(GridPosition islandGridPosition, Vector3 globalPos, int islandGridSize)
	{
		Vector3 globalIslandOrigin = GridToWorld(islandGridPosition);
		Vector3 virtIslandOrigin = VirtualPosition.VirtualToWorld(globalIslandOrigin);
		
		float meterSize = islandGridSize * gridSquareSize * 0.5f;
		Vector3 virtCenterPos = virtIslandOrigin + new Vector3(meterSize, 0, meterSize);
		
		float dist = (globalPos - virtCenterPos).magnitude;
		
		return dist - meterSize;
	}
	
	GridPosition[] CriticalGridPositionsAroundGlobal(Vector3 globalPos, float radius)
	{
		var posList = new List<GridPosition>();
		
		var virtPos = VirtualPosition.WorldToVirtual(globalPos);
		
		// At least one cell around the player is always scanned: 2000 m with 1024-meter cells
		// gives 1 (a 3x3 block of 9 cells), and 3000 m gives 2 (25 cells).
		var radiusGrid = Mathf.Max( Mathf.FloorToInt(radius / gridSquareSize), 1);
		
		var gridPos = WorldToGrid(virtPos);
		
		for (int gy = gridPos.y-radiusGrid; gy <= gridPos.y+radiusGrid; gy++)
		{
			for (int gx = gridPos.x-radiusGrid; gx <= gridPos.x+radiusGrid; gx++)
			{
				GridPosition gridPosTest = new GridPosition(gx, gy);
				posList.Add(gridPosTest);
			}
		}
		
		return posList.ToArray();
	}
	
	#endregion SPAWN + DESPAWN
}
