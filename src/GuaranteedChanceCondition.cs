/*
 * Passes at once when the conditions on GuaranteedConditions pass; otherwise it rolls against
 * succeedChance.
 */
using System;
using UnityEngine;
public class GuaranteedChanceCondition : ChanceCondition
{
    public GameObject GuaranteedConditions;

    public override bool OnCheckCondition(object o)
    {
        if (GuaranteedConditions && Conditional.CheckConditionsOnGameObject(GuaranteedConditions))
        {
            return true;
        }
        // Random is fully qualified because System also defines a Random type.
        if (UnityEngine.Random.value <= succeedChance)
        {
            return true;
        }
        return false;
    }
}
