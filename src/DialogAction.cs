/*
 * Shows a yes/no dialog with the message, then runs the yes or no action object that matches the
 * answer.
 */
using UnityEngine;

public class DialogAction : MonoBehaviour, IAction
{
	public string message;
	public GameObject yesActions;

	public GameObject noActions;

	public void DoAction(object o)
	{
		DialogUI.instance.text = message;

		DialogUI.instance.Show(OnDialogCallback);
	}

	/// <summary>
	/// DialogUI calls this with the answer; if no action object is set for that answer, nothing
	/// runs.
	/// </summary>
	void OnDialogCallback(bool answer)
	{
		if (answer)
		{
			if (yesActions)
			{
				ActionHelper.RunActions(yesActions);
			}
		}
		else
		{
			if (noActions)
			{
				ActionHelper.RunActions(noActions);
			}
		}
	}
}
