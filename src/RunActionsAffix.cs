/*
 * Runs the actions under equippedActions on apply and under unequippedActions on removal; either
 * can be left empty to skip that step.
 */
using UnityEngine;

public class RunActionsAffix : ItemAffix
{
    public GameObject equippedActions;
    public GameObject unequippedActions;

    public override void ApplyEffect()
    {
        if (equippedActions)
        {
            equippedActions.RunActions();
        }
    }

    public override void RemoveEffect()
    {
        if (unequippedActions)
        {
            unequippedActions.RunActions();
        }
    }
}
