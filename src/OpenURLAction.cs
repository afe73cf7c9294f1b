/*
 * Opens the configured URL with Application.OpenURL.
 */
using UnityEngine;

public class OpenURLAction : MonoBehaviour, IAction
{
    public string URL;
    public void DoAction(object o)
    {
        Application.OpenURL(URL);
    }
}
