/*
 * Sets a bool parameter on the player's camera animator. It does nothing if the player or the
 * animator is missing.
 */
using UnityEngine;

public class SetCameraAnimatorBoolAction : MonoBehaviour, IAction
{
    public string varName;
    public bool val = false;

    public void DoAction(object o)
    {
        if(Player.instance && Player.instance.cameraAnimator)
        {
            Player.instance.cameraAnimator.SetBool(varName, val);
        }
    }
}
