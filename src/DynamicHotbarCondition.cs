using UnityEngine;

/// <summary>
/// Passes when the dynamicHotbar game option is on, or when it is off and not is set.
/// </summary>
public class DynamicHotbarCondition : Condition
{
    public bool not;
    public override bool OnCheckCondition(object o)
    {
        if (GameOptionsMaster.instance.dynamicHotbar)
        {
            return !not;
        }
        else
        {
            return not;
        }
    }
}
