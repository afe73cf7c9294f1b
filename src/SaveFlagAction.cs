/*
 * Adds the named flag to SaveFlags or removes it, depending on flagState.
 */
using UnityEngine;
public class SaveFlagAction : MonoBehaviour, IAction
{
    public string flag;
    public bool flagState = true;

    public void DoAction(object o)
    {
        if(flagState)
        {
            SaveFlags.instance.AddFlag(flag);
        }
        else
        {
            SaveFlags.instance.RemoveFlag(flag);
        }
    }
}
