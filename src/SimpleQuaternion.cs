/*
 * Holds a rotation's four components as public floats in a Serializable struct and converts to and
 * from Unity's Quaternion. Equality and the hash both use all four fields.
 */
using System;
using UnityEngine;

/// <summary>
/// A Quaternion that BinaryFormatter can save. Compares by value.
/// </summary>
[Serializable]
public struct SimpleQuaternion : IEquatable<SimpleQuaternion>
{
    public float x;
    public float y;
    public float z;
    public float w;

    public SimpleQuaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public SimpleQuaternion(Quaternion q) : this(q.x, q.y, q.z, q.w)
    {
    }

    public Quaternion ToQuaternion()
    {
        return new Quaternion(x, y, z, w);
    }

    public bool Equals(SimpleQuaternion other)
    {
        // Compares exactly, field by field, so rotations that differ only by rounding are unequal,
        // and so are q and -q, although they describe the same rotation.
        return x == other.x && y == other.y && z == other.z && w == other.w;
    }

    public override bool Equals(object obj)
    {
        return obj is SimpleQuaternion && Equals((SimpleQuaternion)obj);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(x, y, z, w);
    }

    public static bool operator ==(SimpleQuaternion a, SimpleQuaternion b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(SimpleQuaternion a, SimpleQuaternion b)
    {
        return !a.Equals(b);
    }
}
