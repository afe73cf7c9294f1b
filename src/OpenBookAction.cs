/*
 * Opens the book UI with the configured text asset.
 */
using UnityEngine;

public class OpenBookAction : MonoBehaviour, IAction
{
    public TextAsset text;

    public void DoAction(object o)
    {
        BookUI.instance.Show(text);
    }
}
