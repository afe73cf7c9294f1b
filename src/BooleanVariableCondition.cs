/*
 * Passes when a BooleanVariable, either assigned or found on this object, has a val equal to
 * requiredValue.
 */
using UnityEngine;

public class BooleanVariableCondition : Condition
{
    public BooleanVariable booleanVarReference;
    public bool requiredValue;

    public override bool OnCheckCondition(object o)
    {
        BooleanVariable b = booleanVarReference;
        if (b == null)
        {
            b = GetComponent<BooleanVariable>();
        }
        if (b != null)
        {
            // XNOR of val and requiredValue.
            return !(b.val ^ requiredValue);
        }
        else
        {
            // A missing variable logs a warning and fails.
            Debug.LogWarning("BooleanVariableCondition " + name + " has no boolean variable reference.", this);
            return false;
        }
    }
}
