/*
 * Shows, hides or toggles the book UI, preferring the text asset over the contents object.
 */
using UnityEngine;

public class OpenBookUIAction : MonoBehaviour, IAction
{
	public TextAsset bookText;
	[Tooltip("Ignored if booktext is populated")]
	public BookContents contents;
	public SwitchType switchType;

	public void DoAction(object o)
	{
        // On and Toggle use bookText when it is set and contents otherwise. Off hides the book
        // whatever either field holds.
        switch (switchType)
		{
			case SwitchType.On:
				if (bookText)
                {
                    BookUI.instance.Show(bookText);
			    }
				else
                {
                    BookUI.instance.Show(contents);
				}
				break;
			case SwitchType.Off:
                BookUI.instance.Hide();
				break;
			case SwitchType.Toggle:
				if (bookText)
				{
                    BookUI.instance.Toggle(bookText);
				}
				else
				{
                    BookUI.instance.Toggle(contents);
				}
				break;
			default:
				break;
		}
	}
}
