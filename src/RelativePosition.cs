using UnityEngine;

/// <summary>
/// A world position and rotation together with the transform they were placed on.
/// </summary>
public class RelativePosition
{
    public Transform parent;
    public Vector3 position;
    public Quaternion rotation;

    public RelativePosition(Transform parent, Vector3 position, Quaternion rotation)
    {
        this.parent = parent;
        this.position = position;
        this.rotation = rotation;
    }
}
