/*
 * Shows or toggles an NPC dialog in the dialog GUI, finding it on this object or its children when
 * it is unassigned.
 */
using UnityEngine;

public class NPCDialogAction : MonoBehaviour, IAction
{

	public NPCDialog dialog;
	public bool getDialogFromChildren;

	public bool toggle;

	#region IAction implementation

	public void DoAction(object o)
	{
		// The found dialog stays in the field, so the lookup runs again only while none has been
		// found.
		if (dialog == null)
		{
			if (getDialogFromChildren)
			{
				dialog = GetComponentInChildren<NPCDialog>();
			}
			else
			{
				dialog = GetComponent<NPCDialog>();
			}
		}

		if (dialog != null)
		{
			if (toggle)
			{
				NPCDialogGUI.instance.Toggle(dialog);
			}
			else
			{
				NPCDialogGUI.instance.Show(dialog);
			}
		}
	}

	#endregion
}
