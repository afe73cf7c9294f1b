/*
 * Passes when no Effect among the immediate children of the parameter's GameObject has
 * exclusiveTag; not inverts the outcome.
 */
using UnityEngine;

public class NoEffectWithTagCondition : Condition {

    public string exclusiveTag;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        Transform effectParent = null;

        GameObject go = o.GetGameObject();
        if (go)
        {
            effectParent = go.transform;
        }
        if (effectParent)
        {
            Effect[] effects = effectParent.GetComponentsInImmediateChildren<Effect>();
            foreach (Effect eff in effects)
            {
                if (eff.tags.Contains(exclusiveTag))
                {
                    // A single tagged effect decides the result.
                    return not;
                }
            }
        }
        else
        {
            // A missing object is treated the same as finding a tagged effect.
            Debug.LogWarning("NoEffectWIthTagCondition on " + name + " didn't recieve a transorm in the check condition argument");
            return not;
        }

        return !not;
    }
}
