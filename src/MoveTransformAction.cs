/*
 * Shifts a transform, this one by default, by a fixed offset on each run.
 */
using UnityEngine;

public class MoveTransformAction : MonoBehaviour, IAction
{
	public Transform targetTransform;
    public Vector3 distance;
    public bool local;
    public void DoAction(object o)
    {
        if (targetTransform == null)
        {
            targetTransform = transform;
        }
        // When local is set, the offset is added in parent space; otherwise it is added in world
        // space.
        if (local)
        {
            targetTransform.localPosition += distance;
        }
        else
        {
            targetTransform.position += distance;
        }
    }
}
