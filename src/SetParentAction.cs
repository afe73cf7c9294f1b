/*
 * Reparents a transform on each run, using this object's own transform when no child is assigned.
 */
using UnityEngine;

public class SetParentAction : MonoBehaviour, IAction
{
    public Transform childTransform;
    public Transform newParent;

    public void DoAction(object o)
    {
        if (childTransform == null)
            childTransform = transform;

        childTransform.parent = newParent;
    }
}
