/*
 * Base for conditional components whose ModifyEffect adjusts a given effect.
 */
using UnityEngine;

public abstract class EffectModifier : Conditional
{
    // functions

    public abstract void ModifyEffect(Effect effect);
}
