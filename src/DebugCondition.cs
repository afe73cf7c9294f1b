/*
 * Returns the inspector value val unchanged and ignores the parameter.
 */
using UnityEngine;

public class DebugCondition : Condition
{

    public bool val;

    public override bool OnCheckCondition(object o)
    {
        return val;
    }
}
