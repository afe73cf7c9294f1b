/*
 * Adds pity counting to the random roll. Each failure increments an int stored in WorldState under
 * uniqueKey, so every condition using the same key shares one counter.
 */
using UnityEngine;

public class ChanceOrCountCondition : ChanceCondition
{

    [Tooltip("A string unique to all ChanceOrCountConditions that you wish to share the same max tries.")]
    public string uniqueKey;
    [Tooltip("The maximum number of tries before this script has a guaranteed success")]
    public int maxTries = 10;
    public bool resetCountOnSuccess = true;

    int count
    {
        get
        {
            return WorldState.instance.GetInt(uniqueKey);
        }

        set
        {
            WorldState.instance.SetInt(uniqueKey, value);
        }
    }

    public override bool OnCheckCondition(object o)
    {
        // With maxTries 10, nine stored failures make count+1 equal 10, so the tenth check is
        // forced to pass.
        if (count + 1 >= maxTries)
        {
            if (resetCountOnSuccess)
            {
                count = 0;
            }
            return true;
        }

        if (base.OnCheckCondition(o))
        {
            if (resetCountOnSuccess)
            {
                count = 0;
            }
            return true;
        }

        // Only failures raise the shared counter.
        count++;
        return false;
    }
}
