/*
 * Sets a GameObject active or inactive when the duration starts and applies the opposite value
 * when it ends.
 */
using UnityEngine;

public class SetGameObjectStateForTimeAction : DurationAction
{
    public GameObject targetGameObject;
    public bool newState;

    protected override void OnActionDurationStart()
    {
        targetGameObject.SetActive(newState);
    }

    protected override void OnActionDurationEnd()
    {
        // The end value is the opposite of newState, not the object's state before the start.
        targetGameObject.SetActive(!newState);
    }
}
