/*
 * Passes in hardcore saves; not inverts the result.
 */
using UnityEngine;

public class HardcoreModeCondition : Condition
{
public bool not;
    public override bool OnCheckCondition(object o)
    {
        return SaveMaster.instance.isHardcore ^ not;
    }
}
