/*
 * Passes when MouseMaster's static lock flag equals lockedState.
 */
using UnityEngine;

public class MouseLockedStateCondition : Condition {
    public bool lockedState;

    public override bool OnCheckCondition(object o)
    {
        // The flag is static, but an instance must still exist; otherwise the check logs an error
        // and fails.
        if (MouseMaster.instance)
        {
            return MouseMaster.isMouseLocked == lockedState;
        }
        else
        {
            Debug.LogError("MouseLockedStateCondition " + name + " requires non-null MouseMaster.instance.", this);
            return false;
        }
    }
}
