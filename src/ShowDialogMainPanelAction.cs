/*
 * Asks the NPC dialog GUI instance to show its main panel when run.
 */
using UnityEngine;

public class ShowDialogMainPanelAction : MonoBehaviour, IAction
{
    public void DoAction(object o)
    {
        NPCDialogGUI.instance.ShowMainPanel();
    }
}
