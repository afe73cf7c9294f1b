using UnityEngine;

/// <summary>
/// The detailed class of a single IslandStatistics for debug using
/// </summary>
public class IslandStatistics : MonoBehaviour
{
    #region fields
    private float _maxIslandHeight;					//the height of highest point in heightMap
    private float _islandRoughness;						//the roughness of the given island
    private IslandGenerator _islandGenerator;

    public float maxIslandHeight
    {
        get
        {
            return _maxIslandHeight;
        }
    }

    public float islandRoughness
    {
        get
        {
            return _islandRoughness;
        }
    }
    #endregion

    #region calculate

    /// <summary>
    /// first it use a loop to loop through the entire heightMap to find the Highest Point in the HeightMap
    /// Height * IslandGenerator.terrainDimensions.y = actual height in world space
    /// 
    /// the SimplexBumpAddon Component are used for getting done perlinNoise width sets 
    /// and it stores in the first debugParams struct to be considered as roughness
    /// </summary>
    /// <param name="islandGenerator"></param>
    public void calculateStatistics(IslandGenerator islandGenerator)
    {
        // Reset per call so a regenerated island does not keep an older, larger peak.
        _maxIslandHeight = 0;

        for (int i = 0; i < islandGenerator.heightmapResolution; i++)
        {
            for (int z = 0; z < islandGenerator.heightmapResolution; z++)
            {
                if (islandGenerator.heightMap[i, z] > _maxIslandHeight)
                {
                    _maxIslandHeight = islandGenerator.heightMap[i, z];
                }
            }
        }
        // Heightmap samples are scaled by the terrain height, so this converts the peak to world
        // units. Example: 0.4 * 200 gives 80.
        _maxIslandHeight = _maxIslandHeight * islandGenerator.terrainDimensions.y;

        // Throws if no SimplexBumpAddon is a child or its debugParams is empty; only the first
        // entry's lacunarity is reported.
        SimplexBumpAddon islandRaugh = islandGenerator.GetComponentInChildren<SimplexBumpAddon>();
        _islandRoughness = islandRaugh.debugParams[0].lacunarity;
    }

    #endregion


    private void Start()
    {
        _islandGenerator = this.GetComponent<IslandGenerator>();
        // Statistics are computed only once terrain addons finish, since the heightmap is
        // incomplete before then.
        _islandGenerator.terrainAddonsCompleteEvent += calculateStatistics;
    }
}
