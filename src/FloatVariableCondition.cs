/*
 * Compares the value of a FloatVariable, assigned or found on this object, against threshold using
 * compareType.
 */
using UnityEngine;

public class FloatVariableCondition : Condition
{
    public FloatVariable target;
    public CompareType compareType;
    public float threshold;

    public override bool OnCheckCondition(object o)
    {
        // A component found here is stored in target.
        if (target == null)
        {
            target = GetComponent<FloatVariable>();
        }
        if (target != null)
        {
            return CompareHelper.Compare(target.value, threshold, compareType);
        }
        else
        {
            // A missing variable logs an error and fails.
            Debug.LogError(name + " FloatVariableCondition requires a FloatVariable script reference.", this);
            return false;
        }
    }
}
