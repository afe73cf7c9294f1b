using UnityEngine;

/// <summary>
/// A copy of a TerrainData's sizes and normalized heights, made on the main thread, that island
/// generator addons can read and change from SaltLoom worker threads. Changes to heightMap stay in
/// the copy until they are written back with TerrainData.SetHeights on the main thread.
/// </summary>
public class TerrainDataWrapper
{
    /// <summary>
    /// The terrain's size in world units: x and z span the heightmap, y is the height of a sample
    /// of 1.
    /// </summary>
    public Vector3 dimensions;

    /// <summary>
    /// Alphamap samples along each side. The island generator sets it to the heightmap resolution
    /// minus one, so addons use it as the size of the heightmap grid.
    /// </summary>
    public int alphamapResolution;

    public int detailResolution;

    /// <summary>
    /// Normalized heights of the whole heightmap, indexed in the engine's [y, x] order.
    /// </summary>
    public float[,] heightMap;

    public TerrainDataWrapper(TerrainData terrainData)
    {
        dimensions = terrainData.size;
        alphamapResolution = terrainData.alphamapResolution;
        detailResolution = terrainData.detailResolution;
        int resolution = terrainData.heightmapResolution;
        heightMap = terrainData.GetHeights(0, 0, resolution, resolution);
    }
}
