using System;

/// <summary>
/// Position-based random numbers: each value is a pure function of the coordinates and the world
/// seed, so the same place in the same world always gets the same value, in any session.
/// </summary>
public static class RandomLibrary
{
    /// <summary>
    /// The world seed, set from the save when it loads.
    /// </summary>
    public static int xOrg;

    /// <summary>
    /// A value from 0 (inclusive) to 1 (exclusive) for the point (x, y).
    /// </summary>
    public static float Rand(float x, float y)
    {
        return ToNormalized(Hash(xOrg, x, y, 0, 0));
    }

    /// <summary>
    /// Same value as Rand, which already lies between 0 and 1.
    /// </summary>
    public static float NormalizedRand(float x, float y)
    {
        return Rand(x, y);
    }

    /// <summary>
    /// A value from min (inclusive) to max (exclusive) for the point (x, y).
    /// </summary>
    public static float Range(float x, float y, float min, float max)
    {
        return min + Rand(x, y) * (max - min);
    }

    /// <summary>
    /// Mixes the seed, both coordinates and two extra numbers into 32 well spread bits.
    /// </summary>
    internal static uint Hash(int seed, float x, float y, uint a, uint b)
    {
        uint h = Mix((uint)seed + 0x9E3779B9u);
        h = Mix(h ^ Bits(x));
        h = Mix(h ^ Bits(y));
        h = Mix(h ^ a);
        h = Mix(h ^ b);
        return h;
    }

    /// <summary>
    /// The top 24 bits as a float from 0 (inclusive) to 1 (exclusive).
    /// </summary>
    internal static float ToNormalized(uint hash)
    {
        return (hash >> 8) * (1f / 16777216f);
    }

    // Rounded to thousandths of a metre, so a place read back as -13.000001 gives what -13 does.
    // Adding 0 turns -0 into 0, so both give the same value.
    static uint Bits(float f)
    {
        return (uint)BitConverter.SingleToInt32Bits((float)Math.Round(f * 1000.0) / 1000f + 0f);
    }

    static uint Mix(uint h)
    {
        h ^= h >> 16;
        h *= 0x7FEB352Du;
        h ^= h >> 15;
        h *= 0x846CA68Bu;
        h ^= h >> 16;
        return h;
    }
}
