/*
 * Writes newValue to the inherited keys in GlobalState instead of WorldState.
 */
using UnityEngine;

public class SetGlobalStateIntAction : SetWorldStateAction {
    public int newValue;

    public override void DoAction(object o)
    {
        GlobalState.instance.SetInt(keys, newValue);
    }
}
