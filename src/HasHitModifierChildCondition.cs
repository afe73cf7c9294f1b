/*
 * Passes when any direct child of this transform has a HitMessageModifier; not inverts, and the
 * parameter is ignored.
 */
using UnityEngine;

public class HasHitModifierChildCondition : Condition {

    public bool not;
    public override bool OnCheckCondition(object o)
    {
        foreach (Transform child in transform)
        {
            if (child.GetComponent<HitMessageModifier>() != null)
            {
                return !not;
            }
        }
        return not;
    }
}
