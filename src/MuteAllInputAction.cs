/*
 * Sets the input manager's muted flag to muteState, which mutes or unmutes all input.
 */
using UnityEngine;

public class MuteAllInputAction : MonoBehaviour, IAction
{
    public bool muteState = true;

    #region IAction implementation

    public void DoAction(object o)
    {
        SaltInputManager.instance.muted = muteState;
    }

    #endregion
}
