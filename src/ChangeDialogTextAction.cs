/*
 * Picks one source for the dialog text and sends that text to the shared NPC dialog GUI.
 */
using UnityEngine;

public class ChangeDialogTextAction : MonoBehaviour, IAction
{

	public TextAsset textAsset;
	public GameObject iDescriptionInterface;
	public string text;

	public void DoAction(object o)
	{
		string dialog = string.Empty;

		// The text asset comes first, then the interface object, and the text field is used only
		// when both are empty. An interface object without IDescription leaves the dialog as an
		// empty string.
		if (textAsset != null)
		{
			dialog = textAsset.text;
		}
		else if (iDescriptionInterface != null)
		{
			IDescription description = iDescriptionInterface.GetInterface<IDescription>();
			if (description != null)
			{
				dialog = description.description;
			}
		}
		else
		{
			dialog = text;
		}

        NPCDialogGUI.instance.SetDialogText(dialog);
	}
}
