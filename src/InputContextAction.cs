using UnityEngine;

public class InputContextAction : MonoBehaviour, IAction
{
    public InputContext context;

    public bool removeContext;
    public bool setContext = true;

    /// <summary>
    /// Adds the context, or removes it when setContext is off; removeContext is not read.
    /// </summary>
    public void DoAction(object o)
    {
        InputContext theinput = context;
        if (theinput == null)
        {
            theinput = GetComponent<InputContext>();
        }
        if (theinput != null)
        {
            if (setContext)
            {
                SaltInputManager.instance.AddContext(theinput);
            }
            else
            {
                SaltInputManager.instance.RemoveContext(theinput);
            }
        }
        else
        {
            Debug.LogError("InputContextAction " + name + " requires a context reference.", this);
        }
    }
}
