using UnityEngine;

/// <summary>
/// Virtual (recentered-world) positions of transforms, through VirtualPosition's own conversions.
/// </summary>
public static class VirtualPositionTransformExtensions
{
    public static Vector3 GetVirtualPosition(this Transform transform)
    {
        return VirtualPosition.WorldToVirtual(transform.position);
    }

    public static Vector3 GetVirtualPosition(this Component component)
    {
        return component.transform.GetVirtualPosition();
    }

    public static void SetVirtualPosition(this Transform transform, Vector3 virtualPosition)
    {
        transform.position = VirtualPosition.VirtualToWorld(virtualPosition);
    }

    public static void SetVirtualPosition(this Transform transform, float x, float y, float z)
    {
        transform.SetVirtualPosition(new Vector3(x, y, z));
    }

    /// <summary>
    /// A virtual position in this transform's local space.
    /// </summary>
    public static Vector3 VirtualInverseTransformPoint(this Transform transform, Vector3 virtualPosition)
    {
        return transform.InverseTransformPoint(VirtualPosition.VirtualToWorld(virtualPosition));
    }
}
