/*
 * Logs the configured text, with this component as the log context.
 */
using UnityEngine;

public class DebugLogAction : MonoBehaviour, IAction
{
    public string text;

    public void DoAction(object o)
    {
        Debug.Log(text, this);
    }
}
