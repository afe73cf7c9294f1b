/*
 * On use, runs the actions on actionsGameObject, or on this object when none is set.
 */
using UnityEngine;

public class RunActionsOnClickEffect : ItemClickEffect
{
    public GameObject actionsGameObject;

    protected override void OnApply()
    {
        var go = actionsGameObject;
        if (go == null)
        {
            go = gameObject;
        }
        ActionHelper.RunActions(go);
    }
}
