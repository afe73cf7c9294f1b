/*
 * Shows the dialog options under optionsRoot, or under this transform when none is set, in the NPC
 * dialog GUI.
 */
using UnityEngine;

public class ShowDialogOptionsAction : MonoBehaviour, IAction {

	public Transform optionsRoot;

	public void DoAction(object o)
	{
		Transform root = optionsRoot == null ? transform : optionsRoot;

		NPCDialogGUI.instance.ShowDialogOptions(root);
	}
}
