/*
 * Adds or removes an input context with the input manager, using the assigned context or one on
 * this object.
 */
using UnityEngine;

public class InputContextAction : MonoBehaviour, IAction
{
    public InputContext context;

    public bool removeContext;
    public bool setContext = true;

    public void DoAction(object o)
    {
        InputContext inputContext = context;
        if (inputContext == null)
        {
            inputContext = GetComponent<InputContext>();
        }
        if (inputContext != null)
        {
            // If setContext is true the context is added; if false, it is removed.
            if (setContext)
            {
                SaltInputManager.instance.AddContext(inputContext);
            }
            else
            {
                SaltInputManager.instance.RemoveContext(inputContext);
            }
        }
        else
        {
            // With no context, an error is logged and the manager is not changed.
            Debug.LogError("InputContextAction " + name + " requires a context reference.", this);
        }
    }
}
