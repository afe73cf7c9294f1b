/*
 * Holds a position's three components as public floats in a Serializable struct and converts to
 * and from Unity's Vector3, with exact field-by-field equality.
 */
using System;
using UnityEngine;

/// <summary>
/// A Vector3 that BinaryFormatter can save. Compares by value.
/// </summary>
[Serializable]
public struct SimpleVector3 : IEquatable<SimpleVector3>
{
    public float x;
    public float y;
    public float z;

    public SimpleVector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public SimpleVector3(Vector3 v) : this(v.x, v.y, v.z)
    {
    }

    /// <summary>
    /// Builds a new all-zero value on each read.
    /// </summary>
    public static SimpleVector3 zero
    {
        get { return new SimpleVector3(0f, 0f, 0f); }
    }

    public Vector3 ToVector3()
    {
        return new Vector3(x, y, z);
    }

    public bool Equals(SimpleVector3 other)
    {
        return x == other.x && y == other.y && z == other.z;
    }

    public override bool Equals(object obj)
    {
        return obj is SimpleVector3 && Equals((SimpleVector3)obj);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(x, y, z);
    }

    public static bool operator ==(SimpleVector3 a, SimpleVector3 b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(SimpleVector3 a, SimpleVector3 b)
    {
        return !a.Equals(b);
    }
}
