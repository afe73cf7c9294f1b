/*
 * Sets or flips a BooleanVariable. It uses the assigned one or one on this object, and logs a
 * warning if neither exists.
 */
using UnityEngine;

public class SetBooleanVariableAction : MonoBehaviour, IAction
{
    public BooleanVariable booleanVarReference;
    public bool toggle;
    public bool newValue;

    public void DoAction(object o)
    {
        BooleanVariable boolVar = booleanVarReference;
        // The found component is not cached; the lookup repeats on each call.
        if(boolVar == null)
        {
            boolVar = GetComponent<BooleanVariable>();
        }
        if(boolVar != null)
        {
            // When toggle is on, newValue is ignored.
            if(toggle)
            {
                boolVar.val = !boolVar.val;
            }
            else
            {
                boolVar.val = newValue;
            }
        }
        else
        {
            Debug.LogWarning("SetBooleanVariableAction " + name + " has no boolean variable reference.", this);
        }
    }
}
