/*
 * Variant of ApplyEffectAffix in which activation only enables this object's ConditionalSparker
 * components and, if sparkOnActivate is set, sparks them. Effects move to the player when
 * OnConditionsMet is called. They leave on OnConditionsNotMet if removeOnFail is set, and on
 * deactivation.
 */
using UnityEngine;

public class ConditionallyApplyEffectsWhileActiveAffix : ApplyEffectAffix
{
    public bool removeOnFail = true;
    public bool sparkOnActivate = true;

    ConditionalSparker[] sparkers;

    public override void ApplyEffect()
    {
        foreach (ConditionalSparker sparker in sparkers)
        {
            sparker.enabled = true;

            if (sparkOnActivate)
            {
                sparker.SparkConditional();
            }
        }
    }

    public override void RemoveEffect()
    {
        foreach (ConditionalSparker sparker in sparkers)
        {
            sparker.enabled = false;
        }

        base.RemoveEffect();
    }

    public void OnConditionsMet()
    {
        TransferEffects();
    }

    public void OnConditionsNotMet()
    {
        if (removeOnFail)
        {
            RemoveTransferredEffects();
        }
    }

    protected override void Start()
    {
        base.Start();

        // Sparkers start disabled so that they only run between activation and deactivation.
        sparkers = GetComponents<ConditionalSparker>();

        foreach (ConditionalSparker sparker in sparkers)
        {
            sparker.enabled = false;
        }
    }
}
