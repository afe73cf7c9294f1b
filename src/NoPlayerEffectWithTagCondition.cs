/*
 * Runs the base check on the player's transform instead of the parameter.
 */
using UnityEngine;

public class NoPlayerEffectWithTagCondition : NoEffectWithTagCondition {

    public override bool OnCheckCondition(object o)
    {
        o = Player.instance.transform;

        return base.OnCheckCondition(o);
    }
}
