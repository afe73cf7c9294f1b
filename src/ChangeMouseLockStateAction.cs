/*
 * Locks, unlocks or toggles the mouse through MouseMaster, depending on switchType.
 */
using UnityEngine;

public class ChangeMouseLockStateAction : MonoBehaviour, IAction
{
    public SwitchType switchType;

    public void DoAction(object o)
    {
        switch (switchType)
        {
            case SwitchType.On:
                MouseMaster.LockMouse();
                break;
            case SwitchType.Off:
                MouseMaster.UnlockMouse();
                break;
            // Toggle, and any value other than On or Off, toggles the current lock.
            default:
                MouseMaster.ToggleMouseLock();
                break;
        }
    }
}
