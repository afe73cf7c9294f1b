using UnityEngine;

/// <summary>
/// Keeps its own copy of a terrain's heights, taken on the main thread, so heights, slopes and
/// normals can be asked for terrain-local positions from any thread. Its grid is the engine's: grid
/// x runs along local x and grid y along local z, a height being heights[y, x].
/// </summary>
public class HeightmapCalculator2
{
    /// <summary>
    /// Heightmap samples along x (x) and along z (z); y is the normalized height range, 1.
    /// </summary>
    public Vector3 dimensions;

    /// <summary>
    /// Grid cells per world unit along local x, e.g. 512 cells over 128 units gives 4.
    /// </summary>
    public float gridUnitsPerXUnit;

    public float gridUnitsPerZUnit;

    private float[,] _heights;
    private Vector3 _terrainSize;
    private int _cells;

    /// <summary>
    /// Call on the main thread, after the terrain's heights are set; later height changes are not
    /// seen.
    /// </summary>
    public static HeightmapCalculator2 GenerateFromTerrain(Terrain terrain)
    {
        TerrainData tData = terrain.terrainData;
        int resolution = tData.heightmapResolution;
        HeightmapCalculator2 calculator = new HeightmapCalculator2();
        calculator._heights = tData.GetHeights(0, 0, resolution, resolution);
        calculator._terrainSize = tData.size;
        calculator._cells = resolution - 1;
        calculator.dimensions = new Vector3(resolution, 1f, resolution);
        calculator.gridUnitsPerXUnit = calculator._cells / calculator._terrainSize.x;
        calculator.gridUnitsPerZUnit = calculator._cells / calculator._terrainSize.z;
        return calculator;
    }

    /// <summary>
    /// Terrain-local x and z to grid x and y; the height is ignored.
    /// </summary>
    public Vector2 LocalToGrid(Vector3 local)
    {
        return new Vector2(local.x * gridUnitsPerXUnit, local.z * gridUnitsPerZUnit);
    }

    /// <summary>
    /// The normalized height of the sample at grid (x, y).
    /// </summary>
    public float HeightAtGrid(int x, int y)
    {
        return _heights[y, x];
    }

    /// <summary>
    /// Height in world units under a terrain-local position, interpolated between samples.
    /// </summary>
    public float HeightAtLocal(Vector3 local)
    {
        Vector2 grid = LocalToGrid(local);
        return HeightmapCalculator.SampleHeight(_heights, grid.y, grid.x) * _terrainSize.y;
    }

    /// <summary>
    /// Slope in degrees under a terrain-local position: 0 on flat ground.
    /// </summary>
    public float SlopeAtLocal(Vector3 local)
    {
        return Vector3.Angle(Vector3.up, NormalAtLocal(local));
    }

    /// <summary>
    /// The unit surface normal under a terrain-local position, in terrain-local axes.
    /// </summary>
    public Vector3 NormalAtLocal(Vector3 local)
    {
        Vector2 grid = LocalToGrid(local);
        return HeightmapCalculator.GetNormal(_heights, _terrainSize, _cells, grid.y, grid.x);
    }
}
