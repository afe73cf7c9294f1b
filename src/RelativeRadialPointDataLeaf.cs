using UnityEngine;
using BTree;

/// <summary>
/// Takes a transform and computes a 3D direction and position relative. The class computes a point rotated by degrees around the Y axis of the transform.
/// The new 3D point will be distance units away from the point on the given transform.
/// </summary>
public class RelativeRadialPointDataLeaf : Behavior
{
    // How many degrees around the transform's local Y axis to rotate the point.
    public float degrees;
    public float distance = 1;

    public string targetTransformDataKey = "TargetTransform";
    public string dataKey = "TargetPosition";

    protected override BTStatus BehaviorUpdate()
    {
        Transform target = _data.GetObjectData<Transform>(targetTransformDataKey);
        if (this.AssertNotNull(target))
        {
            // Rotates the local forward by degrees about Y, then converts the result to world
            // space. With 90 degrees this gives the target's right.
            Vector3 finalDirection = target.TransformDirection(Quaternion.Euler(0, degrees, 0) * Vector3.forward);
            // With distance 2 the point lies 2 units out along that rotated direction from the
            // target's virtual position.
            Vector3 finalPosition = target.GetVirtualPosition() + finalDirection * distance;

            // Written to the key that NavigationPathLeaf reads by default, so the two can be
            // chained.
            _data.vector3Data[dataKey] = finalPosition;
            return BTStatus.Success;
        }
        return BTStatus.Failure;
    }
}
