using UnityEngine;

/// <summary>
/// A location and rotation with a scale, which starts at one.
/// </summary>
public class LocRotScale : LocRot
{
    public Vector3 scale = Vector3.one;

    public LocRotScale(Vector3 loc) : base(loc, Vector3.zero)
    {
    }
}
