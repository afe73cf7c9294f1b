using System;
using UnityEngine;

/// <summary>
/// Settings for sampling layered 2D simplex noise: each octave multiplies the frequency by
/// lacunarity and the amplitude by persistence. Samples depend only on the settings and the
/// position, so the same place always gives the same value.
/// </summary>
[Serializable]
public class NoiseSampleParameters
{
    [Tooltip("Cycles per unit of sample position in the first octave")]
    public float frequency = 0.01f;
    public float lacunarity = 2f;
    public int octaves = 1;
    public float persistence = 0.5f;

    /// <summary>
    /// A sample from 0 to 1; no octaves gives 0.5.
    /// </summary>
    public float NormalizedSimplexSampleValue(float x, float y)
    {
        double total = 0;
        double amplitudeSum = 0;
        double amplitude = 1;
        double f = frequency;
        for (int i = 0; i < octaves; i++)
        {
            total += Simplex(x * f, y * f) * amplitude;
            amplitudeSum += amplitude;
            amplitude *= persistence;
            f *= lacunarity;
        }
        if (amplitudeSum <= 0)
            return 0.5f;
        return Mathf.Clamp01((float)((total / amplitudeSum + 1) * 0.5));
    }

    static readonly double Skew = 0.5 * (Math.Sqrt(3) - 1);
    static readonly double Unskew = (3 - Math.Sqrt(3)) / 6;

    /// <summary>
    /// Single-octave simplex noise from about -1 to 1: the plane is split into triangles, and each
    /// of the three corners around the point adds a gradient ramp that fades out with distance.
    /// </summary>
    static double Simplex(double x, double y)
    {
        double s = (x + y) * Skew;
        double i = Math.Floor(x + s);
        double j = Math.Floor(y + s);
        double t = (i + j) * Unskew;
        double x0 = x - (i - t);
        double y0 = y - (j - t);

        // The point lies in the lower or upper triangle of its skewed cell.
        int i1 = x0 > y0 ? 1 : 0;
        int j1 = 1 - i1;

        double x1 = x0 - i1 + Unskew;
        double y1 = y0 - j1 + Unskew;
        double x2 = x0 - 1 + 2 * Unskew;
        double y2 = y0 - 1 + 2 * Unskew;

        long ci = (long)i;
        long cj = (long)j;
        double n = Corner(ci, cj, x0, y0)
            + Corner(ci + i1, cj + j1, x1, y1)
            + Corner(ci + 1, cj + 1, x2, y2);
        return 70 * n;
    }

    static double Corner(long ci, long cj, double dx, double dy)
    {
        double falloff = 0.5 - dx * dx - dy * dy;
        if (falloff <= 0)
            return 0;
        falloff *= falloff;
        return falloff * falloff * Gradient(ci, cj, dx, dy);
    }

    /// <summary>
    /// Dot product of the offset with one of eight gradients picked by hashing the corner.
    /// </summary>
    static double Gradient(long ci, long cj, double dx, double dy)
    {
        unchecked
        {
            uint h = (uint)ci * 0x8DA6B343u ^ (uint)cj * 0xD8163841u;
            h ^= h >> 15;
            h *= 0x2C1B3C6Du;
            h ^= h >> 12;
            h *= 0x297A2D39u;
            h ^= h >> 15;
            switch (h & 7)
            {
                case 0: return dx + dy;
                case 1: return -dx + dy;
                case 2: return dx - dy;
                case 3: return -dx - dy;
                case 4: return dx;
                case 5: return -dx;
                case 6: return dy;
                default: return -dy;
            }
        }
    }
}
