/*
 * Passes at random with probability succeedChance; 0.5 gives even odds.
 */
using UnityEngine;

public class ChanceCondition : Condition
{
    [Range(0, 1)]
    public float succeedChance = .5f;
    public override bool OnCheckCondition(object o)
    {
        // A chance of 1 always passes.
        if (Random.value <= succeedChance)
        {
            return true;
        }
        return false;
    }
}
