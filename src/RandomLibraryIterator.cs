using UnityEngine;

/// <summary>
/// A repeatable sequence of random numbers seeded by a point and the world seed: two iterators made
/// the same way give the same values in the same order.
/// </summary>
public class RandomLibraryIterator
{
    private readonly int _seed;
    private readonly float _x;
    private readonly float _y;
    private readonly uint _salt;
    private uint _index;

    public RandomLibraryIterator(float x, float y) : this(x, y, 0)
    {
    }

    private RandomLibraryIterator(float x, float y, uint salt)
    {
        _seed = RandomLibrary.xOrg;
        _x = x;
        _y = y;
        _salt = salt;
    }

    /// <summary>
    /// Seeded by the x and z of the position and by the string, so different strings give different
    /// sequences at the same place.
    /// </summary>
    public static RandomLibraryIterator CreateIterator(Vector3 position, string randomizeString)
    {
        // FNV-1a, which unlike string.GetHashCode is the same in every session.
        uint hash = 2166136261u;
        foreach (char c in randomizeString)
        {
            hash = (hash ^ c) * 16777619u;
        }
        return new RandomLibraryIterator(position.x, position.z, hash);
    }

    private uint NextHash()
    {
        _index++;
        return RandomLibrary.Hash(_seed, _x, _y, _salt, _index);
    }

    /// <summary>
    /// Next value from 0 (inclusive) to 1 (exclusive).
    /// </summary>
    public float Next()
    {
        return RandomLibrary.ToNormalized(NextHash());
    }

    /// <summary>
    /// Same as Next: a value between 0 and 1.
    /// </summary>
    public float NextNormalized()
    {
        return Next();
    }

    /// <summary>
    /// A whole number from 0 to 16777215 as a float, for seeding another iterator.
    /// </summary>
    public float NextValue()
    {
        return NextHash() >> 8;
    }

    /// <summary>
    /// A float from min (inclusive) to max (exclusive).
    /// </summary>
    public float NextRange(float min, float max)
    {
        return min + Next() * (max - min);
    }

    /// <summary>
    /// A whole number from min to max, both inclusive.
    /// </summary>
    public int NextRange(int min, int max)
    {
        double normalized = (NextHash() >> 8) / 16777216.0;
        return min + (int)(normalized * ((double)max - min + 1));
    }

    /// <summary>
    /// A normally distributed value with mean 0 and standard deviation 1 (Box-Muller, two draws).
    /// </summary>
    public float NextNormalDistribution()
    {
        float u1 = 1f - Next();
        float u2 = Next();
        return Mathf.Sqrt(-2f * (float)System.Math.Log(u1)) * Mathf.Cos(2f * Mathf.PI * u2);
    }

    /// <summary>
    /// A point spread evenly over the unit disc (two draws).
    /// </summary>
    public Vector2 NextInUnitCircle()
    {
        float radius = Mathf.Sqrt(Next());
        float angle = Next() * 2f * Mathf.PI;
        return new Vector2(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius);
    }
}
