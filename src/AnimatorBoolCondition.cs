/*
 * Passes when the named bool parameter on the assigned Animator, or on one found on this object,
 * equals requiredState.
 */
using UnityEngine;

public class AnimatorBoolCondition : Condition
{
    public Animator animator;
    public string varName;
    public bool requiredState;

    public override bool OnCheckCondition(object o)
    {
        Animator a = animator;

        if (a == null)
        {
            a = GetComponent<Animator>();
        }
        if (a != null)
        {
            bool b = a.GetBool(varName);
            // XNOR, so true only when both values match.
            return !(b ^ requiredState);
        }

        return false;
    }
}
