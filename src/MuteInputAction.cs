/*
 * Mutes or unmutes one named input on the input manager according to muteState.
 */
using UnityEngine;

public class MuteInputAction : MonoBehaviour, IAction
{
    public InputName inputName;
    public bool muteState;

    #region IAction implementation

    public void DoAction(object o)
    {
        SaltInputManager.instance.SetKeyMute(inputName, muteState);
    }

    #endregion
}
