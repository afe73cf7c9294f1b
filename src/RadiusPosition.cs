using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A circle (a sphere in 3D) that other positions must keep out of.
/// </summary>
[Serializable]
public struct RadiusPosition
{
    public Vector3 position;
    public float radius;

    public RadiusPosition(Vector3 position, float radius)
    {
        this.position = position;
        this.radius = radius;
    }

    /// <summary>
    /// True when the two overlap: their centres are closer than the sum of the radii.
    /// </summary>
    public bool Intersects(RadiusPosition other)
    {
        float reach = radius + other.radius;
        return (position - other.position).sqrMagnitude < reach * reach;
    }

    /// <summary>
    /// True when this overlaps any of the others.
    /// </summary>
    public bool Intersects(IEnumerable<RadiusPosition> others)
    {
        foreach (RadiusPosition other in others)
        {
            if (Intersects(other))
            {
                return true;
            }
        }
        return false;
    }
}
