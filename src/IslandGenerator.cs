/*
 * Drives an island's generation in two phases, tracked by _stage. RunTerrain builds a new Terrain
 * or adopts a premade one, then starts terrainGenStartAddon. When that tree finishes,
 * OnTerrainAddonsComplete moves the stage to TerrainOnly and replays whatever request is in
 * _queuedAction. RunGeneral then runs normalGenTree, and its completion marks the island Complete.
 * Requests that arrive while a tree is running are stored in _queuedAction and replayed on the
 * next completion callback. The despawn methods step the stages back down, and the ISavable calls
 * are forwarded to savable components collected at Awake.
 */
using System;
using UnityEngine;
using Action = System.Action;

/// <summary>
/// Attach this to the island to spawn it, all other addons will get added and instantiated when spawned.
/// </summary>
public partial class IslandGenerator : MonoBehaviour, ISavable
{
    /// <summary>
    /// Raised from OnNormalAddonsComplete with this generator, after the stage has become Complete.
    /// </summary>
    public event Action<IslandGenerator> OnSpawnCompleteObserver;


    /// <summary>
    /// Set in RunTerrain and cleared in DespawnTerrain, so it holds a value only while terrain
    /// exists.
    /// </summary>
    [NonSerialized]
    public TerrainData terrainData;
    public Transform terrainTransform;

    /// <summary>
    /// When assigned, RunTerrain reuses this terrain's data and transform instead of creating new
    /// ones.
    /// </summary>
    public Terrain premadeTerrain;

    public AsyncTree terrainGenStartAddon;
    public AsyncTree normalGenTree;

    /// <summary>
    /// When true, RunTerrain replaces terrainDimensions.y with a height picked from heightChance
    /// before any terrain data is built.
    /// </summary>
    public bool randomize;
    /// <summary>
    /// Keeps this GameObject alive after the terrain tree reports that it has finished undoing its
    /// work.
    /// </summary>
    public bool dontDestroyOnDespawn;

    /// <summary>
    /// Optional collection of mesh details into patches to reduce draw calls.
    /// </summary>
    public bool collectDetailPatches;

    /// <summary>
    /// The x and z values are the terrain footprint and y is its height; RandomizeIsland may
    /// overwrite y.
    /// </summary>
    public Vector3 terrainDimensions = new Vector3(128, 512, 128);
    /// <summary>
    /// Also sets the size of the square read back into heightMap, even when the terrain is premade.
    /// </summary>
    public int heightmapResolution = 513;
    /// <summary>
    /// Maps a 0..1 roll to a terrain height: 0 gives 300, 0.8 gives 400 and 1 gives 600, with
    /// values in between interpolated along the curve.
    /// </summary>
    public AnimationCurve heightChance = new AnimationCurve(new Keyframe(0f,300f), new Keyframe(.8f,400f),new Keyframe(1f,600f) ); 
    public float[,] heightMap; 

    public TerrainDataWrapper terrainDataWrapper;

    public HeightmapCalculator2 heightmapCalculator;

    public int gridSize = 1;
    //the radius at which details are rendered..  this is NOT per mesh but per patch 
    // so it encompasses all types of details
    public float detailDistance = 100f;

    public Observer islandDespawnObserver = new Observer();

    /// <summary>
    /// Collected once in Awake, and it includes this component, which the save methods skip.
    /// </summary>
    private ISavable[] _savableAddons;
    
    /// <summary>
    /// Raised when the terrain tree finishes, before any queued request is replayed.
    /// </summary>
    public event Action<IslandGenerator> terrainAddonsCompleteEvent;

    private islandGenerationStage _stage = islandGenerationStage.None;
    private islandGenerationStage _despawnStage = islandGenerationStage.None;
    /// <summary>
    /// Holds the request to replay at the next completion callback; `=` replaces it and `-=`
    /// removes a matching entry.
    /// </summary>
    private Func<bool> _queuedAction;

    protected virtual void Awake()
    {
        _savableAddons = gameObject.GetInterfacesInChildren<ISavable>();
    }

    // Use this for initialization
    protected virtual void Start() { 
        // The handlers are attached here, and they are what advance _stage past the running
        // stages.
        terrainGenStartAddon.runCompleteEvent += OnTerrainAddonsComplete;
	    normalGenTree.runCompleteEvent += OnNormalAddonsComplete;
        
	}
	
    /// <summary>
    /// Only spawns the terrain, wont run the autoplacer, useful for generating terrain dependencies
    /// </summary>
    /// <returns>Terrain was started</returns>
    public bool RunTerrain()
    {
        // Only a generator in the None stage starts; any later stage returns false, so repeated
        // calls don't rebuild the terrain.
        if (_stage > islandGenerationStage.None)
        {
            return false;
        }
        _stage = islandGenerationStage.TerrainRunning;
        
        Vector3 virtualPos = VirtualPositionTransformExtensions.GetVirtualPosition(transform);
        virtualPos = new Vector3(Mathf.Round(virtualPos.x), Mathf.Round(virtualPos.y), Mathf.Round(virtualPos.z));
        
        // Runs before CreateTerrainData so that the new height goes into the terrain size; a
        // premade terrain keeps its own size.
        if (randomize)
        {
            RandomizeIsland();
        }


        if (premadeTerrain)
        {
            terrainData = premadeTerrain.terrainData;
            terrainDataWrapper = new TerrainDataWrapper(terrainData);
            terrainTransform = premadeTerrain.transform;
        }
        else
        {
            terrainData = CreateTerrainData(terrainDimensions, heightmapResolution, null);
            terrainDataWrapper = new TerrainDataWrapper(terrainData);
            terrainTransform = CreateTerrain(terrainData);
            terrainTransform.tag = "Terrain";
        }

        // With the default resolution of 513, this reads the full 513×513 grid of normalized
        // heights.
        heightMap = terrainData.GetHeights(0,0,heightmapResolution,heightmapResolution);
        
        terrainTransform.position = transform.position;
        // Parented after positioning, so the terrain sits at the island's origin and is removed
        // along with it.
        terrainTransform.parent = transform;
        Terrain terrain = terrainTransform.GetComponent<Terrain>();
        terrain.materialType = Terrain.MaterialType.BuiltInLegacyDiffuse;
        // The stage stays TerrainRunning until OnTerrainAddonsComplete fires.
        terrainGenStartAddon.Run();

        return true;
    }

    
    
    /// <summary>
    /// Runs the terrain and then the normal placers
    /// </summary>
    /// <returns>Spawning process was started</returns>
    public bool RunGeneral()
    {
        // Calling this from None queues RunGeneral and starts the terrain; when the terrain tree
        // completes, the queued call comes back in while the stage is TerrainOnly and starts
        // normalGenTree. A call made during NormalRunning falls through and returns false.
        switch (_stage)
        {
            case islandGenerationStage.None:
                _queuedAction = RunGeneral;
                RunTerrain();
                return true;

            case islandGenerationStage.TerrainRunning:
                // Delegate inequality, so a queued DespawnTerrain gets replaced by this request.
                if (_queuedAction != RunGeneral)
                {
                    _queuedAction = RunGeneral; //overrride whatever was queued before
                    return true;
                }
                return false; //Run general was already queued
            case islandGenerationStage.TerrainOnly:
                _stage = islandGenerationStage.NormalRunning;
                normalGenTree.Run();
                return true;
            
            case islandGenerationStage.Complete:
                return false; //Already complete

        }
        return false;
    }

    public bool DespawnTerrain()
    {
        // Removes this request when it is being replayed from a callback, so a later callback does
        // not run it again.
        _queuedAction -= DespawnTerrain;
        switch (_stage)
        {
            case islandGenerationStage.TerrainRunning:
            case islandGenerationStage.NormalRunning:
                _queuedAction = DespawnTerrain; 
                return true;
                
            case islandGenerationStage.None:
                return false; //already despawned or hasnt spawned
        }
        
        ExclusivePositions ex = GetComponent<ExclusivePositions>();
        if (ex)
        {
            ex.Clear();
        }

        // Subscribed before UnRun so the terrain tree's completion reaches
        // OnTerrainDespawnComplete.
        terrainGenStartAddon.unRunCompleteEvent += OnTerrainDespawnComplete;
        terrainGenStartAddon.UnRun();
        normalGenTree.UnRun();
        Destroy(terrainTransform.gameObject);
        terrainTransform = null;
        terrainData = null;
        terrainDataWrapper = null;
        // Going back to None lets RunTerrain build the island again.
        _stage = islandGenerationStage.None;
        return true;

    }

    public bool DespawnGeneral()
    {
        // Only a Complete island is despawned right away; during NormalRunning the request waits
        // for OnNormalAddonsComplete.
        _queuedAction -= DespawnGeneral;
        switch (_stage)
        {
            case islandGenerationStage.NormalRunning:
                _queuedAction = DespawnGeneral; 
                return true;
            case islandGenerationStage.None:
            case islandGenerationStage.TerrainRunning:
            case islandGenerationStage.TerrainOnly:
                return false;

        }

        normalGenTree.UnRun();
        // The terrain stays, so a later RunGeneral can run normalGenTree again from TerrainOnly.
        _stage = islandGenerationStage.TerrainOnly;
        return true; ;

    }

    private void OnTerrainDespawnComplete()
    {
        if (!dontDestroyOnDespawn)
        {
            Destroy(gameObject);
        }
    }

    public bool isSpawning
    {
        // Also true in TerrainOnly, when the terrain is done but the normal tree has not run yet.
        get { return _stage != islandGenerationStage.Complete && _stage != islandGenerationStage.None; }
    }

    public bool spawned
    {
        get { return _stage == islandGenerationStage.Complete; }
    }

    public islandGenerationStage stage
    {
        get { return _stage; }
    }

    #region Startup Methods
    
    private void RandomizeIsland()
    {

        Vector3 pos = VirtualPositionTransformExtensions.GetVirtualPosition(transform);
        // Seeded by the virtual x and z position, so the same spot always gets the same height.
        float xRand = RandomLibrary.Range(pos.x, pos.z, 0, 1f);
        float height = heightChance.Evaluate(xRand);
        // Example: with the default size, a roll of 0.8 gives (128, 400, 128).
        terrainDimensions = new Vector3(terrainDimensions.x, height, terrainDimensions.z);
    }

    private Transform CreateTerrain(TerrainData tData)
    {
        GameObject go = Terrain.CreateTerrainGameObject(tData);
        Terrain ter = go.GetComponent<Terrain>();
        ter.collectDetailPatches = collectDetailPatches;
        go.layer = 12;
        ter.detailObjectDistance = detailDistance;
        return go.transform;
    }


    /// <summary>
    /// With the defaults, the alphamap is 512 (one less than 513), and the detail resolution is
    /// 128*4 = 512 with 8 cells per patch, which makes 64 patches per side.
    /// </summary>
    private TerrainData CreateTerrainData(Vector3 size, int heightmapRes, GameObject addonsPrefab)
    {
        TerrainData tData = new TerrainData();
        tData.name = "T";
        tData.size = size;
        tData.heightmapResolution = heightmapRes;
        tData.alphamapResolution = heightmapRes-1;
        tData.SetDetailResolution(((int)size.x)*4,8);
        return tData;
    }

    #endregion

    #region Addon methods


    /// <summary>
    /// Starts the tree directly without changing _stage.
    /// </summary>
    private void RunAddons()
    {
        normalGenTree.Run();
    }

    private void RunTerrainGenerators()
    {
        terrainGenStartAddon.Run();
    }

    /// <summary>
    /// Zeroes the outer rows and columns of a size×size grid; for size 513 that means indices 0 and
    /// 512 on every side. The grid must be at least size in each dimension.
    /// </summary>
    void PinEdges(float[,] grid, int size)
    {
        for (int x = 0; x < size; x++)
        {
            grid[x,0] = 0;
            grid[x,size-1] = 0;
            grid[0,x] = 0;
            grid[size-1,x] = 0;
        }
    }

    #endregion

    public void OnTerrainAddonsComplete()
    {
        // The stage is set before the event and the replay, so both see TerrainOnly. The queued
        // RunGeneral is not cleared here; it stays queued until the normal tree completes.
        _stage = islandGenerationStage.TerrainOnly;
        if (terrainAddonsCompleteEvent != null)
        {
            terrainAddonsCompleteEvent(this);
        }

        if (_queuedAction != null)
        {
            _queuedAction();
        }
    }


    public void OnNormalAddonsComplete()
    {
        _stage = islandGenerationStage.Complete;
        if (OnSpawnCompleteObserver != null)
        {
            OnSpawnCompleteObserver(this);
        }
        // Only a pending despawn is left to replay. For example, a DespawnGeneral queued during
        // NormalRunning now runs with the stage at Complete and undoes the normal tree.
        _queuedAction -= RunGeneral;

        if (_queuedAction != null)
        {
            _queuedAction();
        }
    }

    public void OnSave(string prefix)
    {
        foreach (ISavable addon in _savableAddons)
        {
            // This generator is in its own list, so skipping it stops it from calling itself over
            // and over.
            if (addon != this)
            {
                addon.OnSave(prefix);
            }
        }
    }

    public void OnLoad(string prefix)
    {
        foreach (ISavable addon in _savableAddons)
        {
            if (addon != this)
            {
                addon.OnLoad(prefix);
            }

        }
    }

    public void OnDeleteSave(string prefix)
    {
        foreach (ISavable addon in _savableAddons)
        {
            if (addon != this)
            {
                addon.OnDeleteSave(prefix);
            }
        }
    }
}
