using UnityEngine;

/// <summary>
/// Height, slope and normal math on copies of heightmaps, safe to use from worker threads. Grid
/// coordinates index the heightmap directly: (gx, gy) is heightMap[gx, gy], the engine's [y, x]
/// order, so gx runs along the terrain's local z and gy along its local x. Fractional coordinates
/// are interpolated, and coordinates off the map take the nearest edge.
/// </summary>
public static class HeightmapCalculator
{
    /// <summary>
    /// Terrain-local x and z (given as x and y) to grid coordinates.
    /// </summary>
    public static Vector2 LocalToGrid(Vector2 local, TerrainDataWrapper tData)
    {
        return LocalToGrid(new Vector3(local.x, 0f, local.y), tData.dimensions, tData.alphamapResolution);
    }

    /// <summary>
    /// Terrain-local position to grid coordinates; its height is ignored.
    /// </summary>
    public static Vector2 LocalToGrid(Vector3 local, TerrainDataWrapper tData)
    {
        return LocalToGrid(local, tData.dimensions, tData.alphamapResolution);
    }

    /// <summary>
    /// The grid spans resolution cells across the terrain's size, e.g. 512 cells over 128 units
    /// gives 4 cells per unit.
    /// </summary>
    public static Vector2 LocalToGrid(Vector3 local, Vector3 terrainSize, float resolution)
    {
        return new Vector2(local.z * resolution / terrainSize.z, local.x * resolution / terrainSize.x);
    }

    /// <summary>
    /// Grid coordinates to terrain-local x and z (returned as x and y).
    /// </summary>
    public static Vector2 GridToLocal(float gx, float gy, TerrainDataWrapper tData)
    {
        return new Vector2(gy * tData.dimensions.x / tData.alphamapResolution, gx * tData.dimensions.z / tData.alphamapResolution);
    }

    /// <summary>
    /// A detail cell to the grid coordinates of its corner, e.g. detail resolution 256 over a 512
    /// grid puts detail cell (3, 5) at (6, 10).
    /// </summary>
    public static Vector2 DetailToAlpha(int dx, int dy, TerrainDataWrapper tData)
    {
        float gridPerDetail = (float)tData.alphamapResolution / tData.detailResolution;
        return new Vector2(dx * gridPerDetail, dy * gridPerDetail);
    }

    /// <summary>
    /// Height in world units (x) and slope in degrees (y) at grid coordinates.
    /// </summary>
    public static Vector2 GetLocalHeightAndSlope(TerrainDataWrapper tData, float gx, float gy)
    {
        return GetLocalHeightAndSlope(tData.heightMap, tData.dimensions, tData.alphamapResolution, gx, gy);
    }

    /// <summary>
    /// Height in world units (x) and slope in degrees (y) at grid coordinates of a heightmap copy
    /// that spans resolution cells across terrainSize.
    /// </summary>
    public static Vector2 GetLocalHeightAndSlope(float[,] heights, Vector3 terrainSize, float resolution, float gx, float gy)
    {
        float height = SampleHeight(heights, gx, gy) * terrainSize.y;
        float slope = SlopeFromNormal(GetNormal(heights, terrainSize, resolution, gx, gy));
        return new Vector2(height, slope);
    }

    /// <summary>
    /// Slope in degrees at the heightmap sample heightMap[x, y].
    /// </summary>
    public static float GetSlope(TerrainDataWrapper tData, int x, int y)
    {
        return SlopeFromNormal(GetNormal(tData.heightMap, tData.dimensions, tData.alphamapResolution, x, y));
    }

    /// <summary>
    /// The terrain's unit surface normal at grid coordinates, in terrain-local axes.
    /// </summary>
    public static Vector3 GetNormal(TerrainDataWrapper tData, float gx, float gy)
    {
        return GetNormal(tData.heightMap, tData.dimensions, tData.alphamapResolution, gx, gy);
    }

    /// <summary>
    /// The unit surface normal from the height change one sample either side along each axis
    /// (one-sided at the map's edges).
    /// </summary>
    public static Vector3 GetNormal(float[,] heights, Vector3 terrainSize, float resolution, float gx, float gy)
    {
        int rows = heights.GetLength(0);
        int columns = heights.GetLength(1);
        float zBelow = Mathf.Clamp(gx - 1f, 0f, rows - 1);
        float zAbove = Mathf.Clamp(gx + 1f, 0f, rows - 1);
        float xBelow = Mathf.Clamp(gy - 1f, 0f, columns - 1);
        float xAbove = Mathf.Clamp(gy + 1f, 0f, columns - 1);

        float dHeightdX = 0f;
        if (xAbove > xBelow)
        {
            float rise = (SampleHeight(heights, gx, xAbove) - SampleHeight(heights, gx, xBelow)) * terrainSize.y;
            dHeightdX = rise / ((xAbove - xBelow) * terrainSize.x / resolution);
        }
        float dHeightdZ = 0f;
        if (zAbove > zBelow)
        {
            float rise = (SampleHeight(heights, zAbove, gy) - SampleHeight(heights, zBelow, gy)) * terrainSize.y;
            dHeightdZ = rise / ((zAbove - zBelow) * terrainSize.z / resolution);
        }
        return new Vector3(-dHeightdX, 1f, -dHeightdZ).normalized;
    }

    /// <summary>
    /// Normalized height at grid coordinates, bilinear between the four surrounding samples.
    /// </summary>
    public static float SampleHeight(float[,] heights, float gx, float gy)
    {
        int rows = heights.GetLength(0);
        int columns = heights.GetLength(1);
        gx = Mathf.Clamp(gx, 0f, rows - 1);
        gy = Mathf.Clamp(gy, 0f, columns - 1);
        int x0 = (int)gx;
        int y0 = (int)gy;
        int x1 = Mathf.Min(x0 + 1, rows - 1);
        int y1 = Mathf.Min(y0 + 1, columns - 1);
        float tx = gx - x0;
        float ty = gy - y0;
        float near = heights[x0, y0] + (heights[x0, y1] - heights[x0, y0]) * ty;
        float far = heights[x1, y0] + (heights[x1, y1] - heights[x1, y0]) * ty;
        return near + (far - near) * tx;
    }

    /// <summary>
    /// Degrees between the normal and straight up: 0 on flat ground, 90 on a wall.
    /// </summary>
    static float SlopeFromNormal(Vector3 normal)
    {
        return Vector3.Angle(Vector3.up, normal);
    }
}
