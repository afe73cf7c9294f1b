using System;
using UnityEngine;

/// <summary>
/// Settings for sampling layered Perlin noise, with the threshold that users of the noise compare
/// samples against.
/// </summary>
[Serializable]
public class PerlinNoiseParameters
{
    public int octaves = 1;
    public float persistance = 0.5f;
    [Tooltip("Feature size in world units")]
    public float zoom = 1f;
    [Tooltip("Added to the sample position, in world units")]
    public Vector2 shift;
    [Tooltip("Samples below this pass")]
    public float threshold = 0.5f;

    /// <summary>
    /// A sample from 0 to 1.
    /// </summary>
    public float SampleNormalizedNoise(float x, float y)
    {
        return PerlinNoise.Sample(x + shift.x, y + shift.y, persistance, octaves, zoom);
    }

    /// <summary>
    /// A sample from -0.5 to 0.5, centred on zero.
    /// </summary>
    public float SampleNoise(float x, float y)
    {
        return SampleNormalizedNoise(x, y) - 0.5f;
    }
}
