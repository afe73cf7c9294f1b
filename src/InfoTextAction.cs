/*
 * Shows an info message: the configured text, or the parameter when that text is empty.
 */
using UnityEngine;

public class InfoTextAction : MonoBehaviour, IAction
{
    public string infoText;

    public void DoAction(object o)
    {
        string text;
        if (string.IsNullOrEmpty(infoText))
        {
            text = o as string;
        }
        else
        {
            text = infoText;
        }

        // A parameter that is not a string gives null, and nothing is shown.
        if(text != null)
        {
            GUIMaster.ShowInfoText(text);
        }
    }
}
