/*
 * Carves valleys by subtracting scale times a Perlin noise grid from a square height grid, in
 * place. The grid side is taken as the square root of its element count, so a 513 by 513 grid
 * gives 513.
 */
using UnityEngine;

public class ValleysAddon : MonoBehaviour
{
    public float persistance;
    public int octaves;
    public float zoom;
    public float xOrg;
    public float yOrg;
    public float scale;
    public bool addonEnabled = true;

    public void RunTerrainAddon(float[,] grid)
    {
        if (!addonEnabled)
            return;
        // A grid that is not square gives a side that does not match its real dimensions.
        int gridSize = (int)Mathf.Sqrt(grid.Length);
        float[,] intensityMat = PerlinNoise.BuildGrid(gridSize, persistance, octaves, zoom, xOrg, yOrg);
        for (int y = 0; y < gridSize; y++)
        {
            for (int x = 0; x < gridSize; x++)
            {
                grid[x, y] = grid[x, y] - (intensityMat[x,y] * scale);
            }
        }
    }
}
