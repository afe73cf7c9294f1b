using UnityEngine;

/// <summary>
/// Layered Perlin noise on Mathf.PerlinNoise: each octave doubles the frequency and scales the
/// amplitude by persistance. Results are normalized to 0..1 and depend only on the inputs.
/// </summary>
public static class PerlinNoise
{
    /// <summary>
    /// A sample from 0 to 1; zoom is the feature size in input units. No octaves gives 0.
    /// </summary>
    public static float Sample(float x, float y, float persistance, int octaves, float zoom)
    {
        float total = 0f;
        float amplitudeSum = 0f;
        float amplitude = 1f;
        float frequency = 1f / zoom;
        for (int i = 0; i < octaves; i++)
        {
            total += Mathf.PerlinNoise(x * frequency, y * frequency) * amplitude;
            amplitudeSum += amplitude;
            amplitude *= persistance;
            frequency *= 2f;
        }
        if (amplitudeSum <= 0f)
            return 0f;
        return Mathf.Clamp01(total / amplitudeSum);
    }

    /// <summary>
    /// A gridSize by gridSize grid of samples in 0..1, indexed [x, y], with cell (x, y) sampled at
    /// (xOrg + x, yOrg + y).
    /// </summary>
    public static float[,] BuildGrid(int gridSize, float persistance, int octaves, float zoom, float xOrg, float yOrg)
    {
        float[,] grid = new float[gridSize, gridSize];
        for (int y = 0; y < gridSize; y++)
        {
            for (int x = 0; x < gridSize; x++)
            {
                grid[x, y] = Sample(xOrg + x, yOrg + y, persistance, octaves, zoom);
            }
        }
        return grid;
    }
}
