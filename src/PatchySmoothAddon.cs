/*
 * Blends each interior height toward the average of its square neighbourhood, weighting the blend
 * by a Perlin noise grid so smoothing strength varies in patches. Results go to a separate buffer,
 * so every average reads unsmoothed neighbours. The buffer is then copied back into the wrapper's
 * height map, which is written to the terrain. A disabled addon only reports completion.
 */
using UnityEngine;

public class PatchySmoothAddon : Addon
{
    public float persistance;
    public int octaves;
    public float zoom;
    public float xOrg;
    public float yOrg;
    public bool addonEnabled = true;

    public int radius = 3;

    public override void OnRunAddon()
    {
        print("running patchy smooth");
        if (!addonEnabled)
        {
            RunComplete();
            return;
        }
        var igen = IslandGenerator.Get(this);
        var tData = igen.terrainData;
        TerrainDataWrapper tDataWrapper = new TerrainDataWrapper(tData);
        int gridSize = tDataWrapper.alphamapResolution;
        float[,] smoothedTerrain = new float[gridSize, gridSize];
        // Supplies one blend weight per cell, so high values smooth strongly and low values leave
        // the height nearly unchanged.
        float[,] intensityMat = PerlinNoise.BuildGrid(gridSize, persistance, octaves, zoom, xOrg, yOrg);

        for (int y = 0; y < gridSize; y++)
        {
            for (int x = 0; x < gridSize; x++)
            {
                smoothedTerrain[x,y] = SmoothPoint(x, y, tDataWrapper.heightMap, gridSize, intensityMat[x,y], radius);
            }
        }
        // Copies into the existing array rather than swapping references, so the array passed to
        // SetHeights holds the smoothed values.
        CopyGrid(tDataWrapper.heightMap, smoothedTerrain, gridSize);
        tData.SetHeights(0, 0, tDataWrapper.heightMap);
        RunComplete();
    }

    private float SmoothPoint(int x, int y, float[,] grid, int size, float intensity, int radius)
    {
        // Cells whose window would touch or cross the border are returned unchanged. With radius
        // 3, only x and y from 4 to size − 5 are smoothed.
        if (x - radius <= 0 || x + radius >= size - 1 || y - radius <= 0 || y + radius >= size - 1)
            return grid[x, y];
        else
        {
            float totalHeight = 0;
            float totalHeightCount = 0;
            for (int localY = y - radius; localY <= y + radius; localY++)
            {
                for (int localX = x - radius; localX <= x + radius; localX++)
                {
                    if(localX >= 0 && localX <= size - 1 && localY >= 0 && localY <= size - 1)
                    {
                        totalHeight += grid[localX, localY];
                        totalHeightCount++;
                    }
                }
            }
            // The count is (2·radius + 1)², which is 49 for radius 3.
            float avg = totalHeight / totalHeightCount;
            float invIntensity = 1 - intensity;
            // Linear blend. For example, intensity 0.25, average 0.4 and height 0.2 give 0.1 +
            // 0.15 = 0.25.
            return (avg * intensity) + (grid[x, y] * invIntensity);
        }
    }
    private void CopyGrid(float[,] grid1, float[,] grid2, int gridSize)
    {
        for (int y = 0; y < gridSize; y++)
        {
            for (int x = 0; x < gridSize; x++)
            {
                grid1[x, y] = grid2[x, y];
            }
        }
    }
}
