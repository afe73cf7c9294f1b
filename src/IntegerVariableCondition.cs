/*
 * Compares an IntegerVariable's val with threshold using compareType.
 */
using UnityEngine;

public class IntegerVariableCondition : Condition
{
    public IntegerVariable intVar;
    public CompareType compareType;
    public int threshold;

    public override bool OnCheckCondition(object o)
    {
        // The assigned variable is preferred. A variable found from the parameter is not stored,
        // so each call rechecks its own parameter.
        IntegerVariable v = intVar ? intVar : o.GetOrFindComponent<IntegerVariable>();
        if (v)
        {
            return CompareHelper.Compare(v.val, threshold, compareType);
        }
        else
        {
            // When neither is available, it logs an error and fails.
            Debug.LogError("IntegerVariableCondition " + name + " requires integer variable reference or parameter.", this);
            return false;
        }
    }
}
