/*
 * Sets or increments an IntegerVariable, taken from the field or found through the argument.
 */
using UnityEngine;

public class SetIntegerVariableAction : MonoBehaviour, IAction
{
    public IntegerVariable intVariable;
    [Tooltip("The value to set the variable to or increment by.")]
    public int value;
    public bool increment;

    public void DoAction(object o)
    {
        var myVar = intVariable;
        if(!myVar)
        {
            // A variable found here is not cached.
            myVar = o.GetOrFindComponent<IntegerVariable>();
        }
        if(myVar)
        {
            // With val 5 and value 2, increment gives 7; otherwise val becomes 2.
            if(increment)
            {
                myVar.val += value;
            }
            else
            {
                myVar.val = value;
            }
        }
    }
}
