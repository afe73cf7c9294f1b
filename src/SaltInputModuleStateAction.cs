/*
 * Turns a SaltInputModule on or off by setting its enabled flag.
 */
using UnityEngine.EventSystems;

public class SaltInputModuleStateAction : UnityEngine.MonoBehaviour, IAction
{
    public SaltInputModule inputModule;
    public bool newState;


    public void DoAction(object o)
    {
        inputModule.enabled = newState;
    }
}
