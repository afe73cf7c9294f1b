/*
 * Passes when any HitMessageModifier among the immediate children of the victim Transform carries
 * metaTag. If the parameter is not a Transform, this transform is used instead. not inverts the
 * result.
 */
using UnityEngine;
using System;

public class HasHitMessageModifierWithTagCondition : Condition
{
    public string metaTag;
    public bool not;
    public override bool OnCheckCondition(object o)
    {
        Transform victim = o as Transform;
        if (!victim)
        {
            victim = transform;
        }
        HitMessageModifier[] hitModifiers = victim.GetComponentsInImmediateChildren<HitMessageModifier>();

        foreach (HitMessageModifier hitModifier in hitModifiers)
        {
            if (hitModifier.metaTags.Contains(metaTag))
            {
                return !not;
            }
        }
        // No match, including having no modifiers at all, yields not.
        return not;
    }
}
