/*
 * Scatters copies of a prefab over an island terrain on a jittered square grid. Each cell is
 * filtered by height, slope, an optional Perlin mask and overlap with other blankets. OnRun
 * fetches the prefab's recycle bin and the terrain data, then a coroutine fills spawnPositions and
 * calls RunComplete. OnFinalize drops cells that ExclusivePositions reports as conflicting, queues
 * the rest for spawning under the prefab folder, marks their area unwalkable on the NavGrid and
 * sets didSpawn. A zero location marks an empty cell throughout, and OnUnRun removes spawned
 * objects over several frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

public class BlanketPrefabsAddon : IslandGenPossibleNode
{
	/// <summary>
	/// Terrain data taken from the island generator in OnRun; its heightmap decides each cell's
	/// height and slope.
	/// </summary>
	private  TerrainData _terrainData;
    public GameObject prefab;
	/// <summary>
	/// Clearance around each prefab: added to the query radius in area checks, and used as the
	/// circle marked unwalkable and tested against ExclusivePositions.
	/// </summary>
	public float radius;
	/// <summary>
	/// A cell is kept only if its sampled height is strictly greater than this.
	/// </summary>
	public float minAltitude;
	/// <summary>
	/// A cell is kept only if its sampled slope is strictly below this.
	/// </summary>
	public float steepnessThreshold;
	/// <summary>
	/// Added to the sampled terrain height to give each prefab's local y.
	/// </summary>
	public float yOffset;
    public bool usePerlinMask;
    public PerlinNoiseParameters perlinParams;
    public bool markAsUnwalkable = true;
    /// <summary>
    /// Scales the normally distributed tilt around x and z; yaw is drawn separately as a fraction
    /// of 360 degrees.
    /// </summary>
    public float leanScalar = 5;
    /// <summary>
    /// Grid spacing in local units. The row count is the terrain width divided by this, floored, so
    /// a 500-wide terrain with spread 5 gives 100 rows and 10000 cells.
    /// </summary>
    public float spread = 5;
    /// <summary>
    /// Multiplies the random shift applied to each cell's x and z.
    /// </summary>
    public float scatter = 2;
    /// <summary>
    /// Blankets whose spawned placements block this one's; Start overwrites it with all ancestor
    /// blankets when exclusiveWithAncestors is set.
    /// </summary>
    public BlanketPrefabsAddon[] exclusiveBlankets;
    /// <summary>
    /// Read by FoliagePerlinAddon as the noise level at which a blanket stops reducing foliage.
    /// </summary>
    public float perlinThreshold = 0.3f;
    public bool exclusiveWithAncestors = true;
    /// <summary>
    /// Placements indexed [x, y]; a cell whose location is Vector3.zero counts as empty everywhere.
    /// </summary>
    public LocRot[,] spawnPositions;
    public int spawnCount = 0; // assigned in finalize
    public int despawnsPerFrame = 100;
    /// <summary>
    /// Set at the end of OnFinalize and cleared in OnUnRun; while false, other blankets and
    /// FoliagePerlinAddon ignore this blanket.
    /// </summary>
    public bool didSpawn = false;

    /// <summary>
    /// Seeded from the island's virtual x and z, so the same island position yields the same
    /// placements.
    /// </summary>
    protected RandomLibraryIterator _rand;
    private RecycleBin _bin;
    private TerrainDataWrapper _tDataWrapper;
    /// <summary>
    /// Side length of the square spawnPositions grid, set when locations are generated; area
    /// queries clamp indices to it.
    /// </summary>
    private int _rowCount;
    /// <summary>
    /// Parent for spawned instances, created in Start at the node's local origin so local placement
    /// positions apply directly.
    /// </summary>
    protected Transform _prefabFolder;
    protected IslandGenerator _islandGen;

    protected override void OnUnRun()
    {
        didSpawn = false;
        // The folder's children are copied into an array first, so the despawn coroutine works
        // from a fixed list while objects are removed.
        var transforms = _prefabFolder.GetChildren();
        var gameObjects = new GameObject[transforms.Length];
        for (int i = 0; i < transforms.Length; i++)
        {
            gameObjects[i] = transforms[i].gameObject;
        }
        // UnRunComplete is signalled by the coroutine once every object is removed, not here.
        StartCoroutine(DespawnCoroutine(gameObjects));
    }

    protected override void OnRun()
	{
		if (prefab)
		{
		    // The bin is keyed by the prefab; the same bin later queues spawns in OnFinalize and
		    // removes them in DespawnCoroutine.
		    _bin = RecycleBinManager.GetRecycleBin(prefab);
        };
        _islandGen = IslandGenerator.Get(this);
        _terrainData = _islandGen.terrainData;

        // Placement is computed over several frames; RunComplete fires only after the whole grid
        // is filled.
        StartCoroutine(GenerateSpawnLocationsCoroutine());
    }

    /// <summary>
    /// Removes each object through the bin and yields to the next frame whenever the performance
    /// budget denies another removal, then reports that un-running is complete.
    /// </summary>
    protected virtual IEnumerator DespawnCoroutine(GameObject[] gameObjects)
    {
       
        for (int i = 0; i < gameObjects.Length; i++)
        {
            _bin.Remove(gameObjects[i]);
            if (!PerformanceMaster.PermissionForOperation(30))
                yield return null;
        }
        UnRunComplete();
    }

    /// <summary>
    /// Frame-spread form of OnFinalize: clears conflicting cells, then queues each nonempty cell
    /// and marks it unwalkable, yielding when the performance budget runs out. Unlike OnFinalize it
    /// leaves spawnCount and didSpawn unchanged.
    /// </summary>
    private IEnumerator FinalizeCoroutine ()
    {
        if (spawnPositions == null)
            print("spawn positions doesn't exist for "+ name);
        var navGrid = _islandGen.terrainTransform.GetComponent<NavGrid>();
        var epScript = islandGenScript.GetComponent<ExclusivePositions>();
        if (epScript)
        {
            foreach(var tree in spawnPositions)
            {
                if (epScript.DoesPositionConflict(tree.location, radius))
                {
                    // Zeroing the location turns the cell into an empty one for the queueing loop
                    // below.
                    tree.location = Vector3.zero;
                }
                if (!PerformanceMaster.PermissionForOperation())
                    yield return null;
            }
        }

        for (int y = 0; y < _rowCount; y++)
        {
            for (int x = 0; x < _rowCount; x++)
            {
                var tree = spawnPositions[x, y];
                if (tree.location != Vector3.zero)
                {
                    _bin.AddToQueue(tree.location, tree.rotation, _prefabFolder);
                    if (markAsUnwalkable)
                    {
                        if (!navGrid)
                            print("no nav grid");
                        if (tree == null)
                            print("no tree");
                        Vector3 globalPos = transform.TransformPoint(tree.location);
                        Vector3 virtualPos = VirtualPosition.WorldToVirtual(globalPos);
                        navGrid.MarkArea(virtualPos, radius, false);
                    }
                }
                if (!PerformanceMaster.PermissionForOperation())
                    yield return null;
            }
        }
        
    }

    /// <summary>
    /// Runs within a single call. A first pass clears every cell that ExclusivePositions reports as
    /// conflicting within radius; a second pass queues each remaining nonempty cell for spawning,
    /// counts it and, with markAsUnwalkable, blocks a circle of radius on the NavGrid.
    /// </summary>
    protected override void OnFinalize()
    {
        if (spawnPositions == null)
            print("spawn positions doesn't exist for " + name);
        var navGrid = _islandGen.terrainTransform.GetComponent<NavGrid>();
        var epScript = islandGenScript.GetComponent<ExclusivePositions>();
        // The conflict pass finishes before any queueing, so no conflicting cell is spawned or
        // marked.
        if (epScript)
        {
            for (int x = 0; x < _rowCount; x++)
            {
                for (int y = 0; y < _rowCount; y++)
                {
                    if (epScript.DoesPositionConflict(spawnPositions[x, y].location, radius))
                    {
                        spawnPositions[x, y].location = Vector3.zero;
                    }
                }
            }
        }

        for (int x = 0; x < _rowCount; x++)
        {
            for (int y = 0; y < _rowCount; y++)
            {
                if (spawnPositions[x, y].location != Vector3.zero)
                {
                    spawnCount++;
                    _bin.AddToQueue(spawnPositions[x, y].location, spawnPositions[x, y].rotation, _prefabFolder);
                    if (markAsUnwalkable)
                    {
                        // Placements are local to this node; converting to world space and then to
                        // virtual space gives the coordinates the NavGrid works in.
                        Vector3 globalPos = transform.TransformPoint(spawnPositions[x, y].location);
                        Vector3 virtualPos = VirtualPosition.WorldToVirtual(globalPos);
                        navGrid.MarkArea(virtualPos, radius, false);
                    }
                }
            }
        }
        
        // Only from here on do other blankets and foliage Perlin checks take these placements into
        // account.
        didSpawn = true;
    }

    /// <summary>
    /// Tests whether any placement lies within radiusAroundLoc + radius of localPosition in the x–z
    /// plane, comparing squared distances to avoid square roots. Only the index window from
    /// PotentialSpawnPosIndexRangeInArea is scanned, and globalPosition does not enter the test.
    /// Example: radius 2 and query radius 3 give a limit of 5, so a placement 4.9 units away counts
    /// and one exactly 5 away does not.
    /// </summary>
    public bool PrefabsInArea(Vector2 localPosition, Vector2 globalPosition, float radiusAroundLoc)
    {
        if (spawnPositions == null)
            return false;
        Rect indexRect = PotentialSpawnPosIndexRangeInArea(localPosition, radiusAroundLoc);
        // The Rect's max edges are the last valid indices, hence the inclusive comparisons.
        for (int y = (int)indexRect.yMin; y <= indexRect.yMax; y++)
        {
            for (int x = (int)indexRect.xMin; x <= indexRect.xMax; x++)
            {
                Vector2 spawnAlongY = new Vector2(spawnPositions[x, y].location.x, spawnPositions[x, y].location.z);
                float distance = (spawnAlongY - localPosition).sqrMagnitude;
                float lengths = radiusAroundLoc + radius;

                if (distance < lengths * lengths)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Empties the same cells that PrefabsInArea would count, by zeroing their location. It has an
    /// effect on spawning only before OnFinalize queues the placements, and it expects
    /// spawnPositions to exist.
    /// </summary>
    public void RemoveSpawnsInArea(Vector2 localPosition, float radiusAroundLoc)
    {
        Rect indexRect = PotentialSpawnPosIndexRangeInArea(localPosition, radiusAroundLoc);
        for (int y = (int)indexRect.yMin; y <= indexRect.yMax; y++)
        {
            for (int x = (int)indexRect.xMin; x <= indexRect.xMax; x++)
            {
                Vector2 spawnAlongY = new Vector2(spawnPositions[x, y].location.x, spawnPositions[x, y].location.z);
                float distance = (spawnAlongY - localPosition).sqrMagnitude;
                float lengths = radiusAroundLoc + radius;

                if (distance < lengths * lengths)
                {
                    spawnPositions[x, y].location = Vector3.zero;
                }
            }
        }
    }

    /// <summary>
    /// Background-thread form of the location pass: the grid is filled inside SaltLoom.RunAsync and
    /// RunComplete is queued back to the main thread. It draws the rotation's random values in x,
    /// yaw, z order, while the coroutine draws x, z, then yaw, so the two give different rotations
    /// from one seed.
    /// </summary>
    private void GenerateSpawnLocations()
    {
        Vector3 islandPos = transform.GetVirtualPosition();
        _rand = new RandomLibraryIterator(islandPos.x, islandPos.z);
        _tDataWrapper = new TerrainDataWrapper(_terrainData);

        SaltLoom.RunAsync(() =>
        {
            _rowCount = Mathf.FloorToInt(_tDataWrapper.dimensions.x / spread);
            spawnPositions = new LocRot[_rowCount, _rowCount];

            for (int y = 0; y < _rowCount; y++)
            {
                for (int x = 0; x < _rowCount; x++)
                {
                    Vector2 randShift = new Vector2(_rand.Next() * scatter, _rand.Next() * scatter);
                    float xLoc = (float)x / _rowCount * _tDataWrapper.dimensions.x + randShift.x;
                    float yLoc = (float)y / _rowCount * _tDataWrapper.dimensions.x + randShift.y;
                    Vector2 gridLoc = HeightmapCalculator.LocalToGrid(new Vector2(xLoc, yLoc), _tDataWrapper);
                    Vector2 heightSlope = HeightmapCalculator.GetLocalHeightAndSlope(_tDataWrapper, gridLoc.x, gridLoc.y);
                    float perlinValue;
                    if (usePerlinMask)
                        perlinValue = perlinParams.SampleNormalizedNoise(xLoc + islandPos.x, yLoc + islandPos.z);
                    else
                    {
                        perlinValue = -1;
                    }

                    Vector2 spawnGlobalPos = new Vector2(xLoc + islandPos.x, yLoc + islandPos.z);
                    Vector2 spawnLocalPos = new Vector2(xLoc, yLoc);
                    if (heightSlope.x > minAltitude && heightSlope.y < steepnessThreshold
                        && perlinValue < perlinParams.threshold && NoExclusiveBlanketPrefabsInArea(spawnLocalPos, spawnGlobalPos))
                    {
                        var randomRotation = new Vector3(_rand.NextNormalDistribution() * leanScalar, _rand.NextNormalized() * 360, _rand.NextNormalDistribution() * leanScalar);
                        spawnPositions[x, y] = new LocRot(new Vector3(
                            spawnLocalPos.x, heightSlope.x + yOffset,
                            spawnLocalPos.y), randomRotation);
                    }
                    else
                        spawnPositions[x, y] = new LocRot(Vector3.zero, Vector3.zero);
                }
            }
            // Completion is queued onto the main thread rather than called from the worker thread.
            SaltLoom.QueueOnMainThread(() =>
            {
                RunComplete();
            });
        });
    }

    private IEnumerator GenerateSpawnLocationsCoroutine()
    {
        Vector3 islandPos = transform.GetVirtualPosition();
        _rand = new RandomLibraryIterator(islandPos.x, islandPos.z);
        _tDataWrapper = new TerrainDataWrapper(_terrainData);
        // Example: a terrain width of 500 with spread 5 gives 100 rows, so the grid is 100 by 100.
        _rowCount = Mathf.FloorToInt(_tDataWrapper.dimensions.x / spread);
        spawnPositions = new LocRot[_rowCount, _rowCount];

        for (int y = 0; y < _rowCount; y++)
        {
            for (int x = 0; x < _rowCount; x++)
            {
                Vector2 randShift = new Vector2(_rand.Next() * scatter, _rand.Next() * scatter);
                // Position is the cell's fraction of the row times the terrain width plus the
                // jitter; with 100 rows over 500 units, cell 10 starts at 50. The x dimension sets
                // both axes, so the grid covers a square.
                float xLoc = (float)x / _rowCount * _tDataWrapper.dimensions.x + randShift.x;
                float yLoc = (float)y / _rowCount * _tDataWrapper.dimensions.x + randShift.y;
                Vector2 gridLoc = HeightmapCalculator.LocalToGrid(new Vector2(xLoc, yLoc), _tDataWrapper);
                Vector2 heightSlope = HeightmapCalculator.GetLocalHeightAndSlope(_tDataWrapper, gridLoc.x, gridLoc.y);
                float perlinValue;
                if (usePerlinMask)
                    perlinValue = perlinParams.SampleNormalizedNoise(xLoc + islandPos.x, yLoc + islandPos.z);
                else
                {
                    // With the mask disabled, -1 lets the noise test pass for any threshold above
                    // -1.
                    perlinValue = -1;
                }

                Vector2 spawnGlobalPos = new Vector2(xLoc + islandPos.x, yLoc + islandPos.z);
                Vector2 spawnLocalPos = new Vector2(xLoc, yLoc);

                // All four tests must pass; the exclusivity check, which scans other blankets'
                // grids, comes last so it runs only for cells that passed the cheaper tests.
                if (heightSlope.x > minAltitude && heightSlope.y < steepnessThreshold 
                    && perlinValue < perlinParams.threshold && NoExclusiveBlanketPrefabsInArea(spawnLocalPos, spawnGlobalPos))
                {
                    // The two lean values are drawn before the yaw, and this order fixes which
                    // random values each axis receives for a given seed.
                    float xRot = _rand.NextNormalDistribution();
                    float zRot = _rand.NextNormalDistribution();

                    Vector3 randomRotation = new Vector3(xRot * leanScalar, _rand.NextNormalized() * 360, zRot * leanScalar);
                    spawnPositions[x, y] = new LocRot(new Vector3(spawnLocalPos.x,
                        heightSlope.x + yOffset, spawnLocalPos.y), randomRotation);
                }
                else
                    spawnPositions[x, y] = new LocRot(Vector3.zero, Vector3.zero);
                // Yields to the next frame when the performance budget refuses another cell.
                if (!PerformanceMaster.PermissionForOperation(10))
                    yield return null;
            }
        }

        RunComplete();
    }

    /// <summary>
    /// Returns false as soon as any exclusive blanket that has already spawned has a placement
    /// within this blanket's radius plus its own; blankets not yet finalized are skipped.
    /// </summary>
    private bool NoExclusiveBlanketPrefabsInArea(Vector2 localPosition, Vector2 globalPosition)
    {
        for (int i = 0; i < exclusiveBlankets.Length; i++)
        {
            if (exclusiveBlankets[i].didSpawn && exclusiveBlankets[i].PrefabsInArea(localPosition, globalPosition, radius))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Converts a local position into grid-index space and returns an inclusive index window,
    /// clamped to the grid, widened by scatter plus checkRadius. Example: 100 rows over width 500
    /// give factor 0.2, so x 50 maps to index 10; scatter 2 and radius 3 give 5, so x runs from
    /// floor(5) = 5 to floor(15) + 1 = 16.
    /// </summary>
    private Rect PotentialSpawnPosIndexRangeInArea(Vector2 localPosition, float checkRadius)
    {
        float gridLocalFactor = (float)_rowCount / _tDataWrapper.dimensions.x;
        var gridLocalPos = new Vector2(localPosition.x * gridLocalFactor, localPosition.y * gridLocalFactor);
        float furthestDistance = scatter + checkRadius;
        int leftX = Mathf.Clamp(Mathf.FloorToInt(gridLocalPos.x - furthestDistance), 0, _rowCount - 1);
        int rightX = Mathf.Clamp(Mathf.FloorToInt(gridLocalPos.x + furthestDistance) + 1, 0, _rowCount - 1);
        int bottomY = Mathf.Clamp(Mathf.FloorToInt(gridLocalPos.y - furthestDistance), 0, _rowCount - 1);
        int topY = Mathf.Clamp(Mathf.FloorToInt(gridLocalPos.y + furthestDistance) + 1, 0, _rowCount - 1);
        Rect range = new Rect(leftX, bottomY, rightX - leftX, topY - bottomY);
        return range;
    }

    public override void Start()
    {
        base.Start();
        // The folder sits at this node's origin, so placement positions local to this node become
        // the spawned objects' positions in the folder.
        _prefabFolder = new GameObject("PrefabFolder").transform;
        _prefabFolder.parent = transform;
        _prefabFolder.localPosition = Vector3.zero;
        // Ancestor lookup replaces any exclusiveBlankets set in the inspector.
        if (exclusiveWithAncestors)
            exclusiveBlankets = transform.GetComponentsInAncestors<BlanketPrefabsAddon>();
    }
}
