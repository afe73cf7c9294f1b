/*
 * Passes when the EventSystem's selected object has targetParent as an ancestor; not inverts this.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChildSelectedCondition : Condition
{
    public Transform targetParent;
    public bool not;
    public override bool OnCheckCondition(object o)
    {
        // An unset parent is replaced with this transform, and that value is kept for later
        // checks.
        if (targetParent == null)
        {
            targetParent = transform;
        }


        GameObject currentSelectedGO = EventSystem.current.currentSelectedGameObject;

        if (currentSelectedGO != null)
        {
            return currentSelectedGO.transform.HasAncestor(targetParent) ^ not;
        }
        else
        {
            // When nothing is selected, the selection counts as being outside the parent.
            return not;
        }
    }
}
