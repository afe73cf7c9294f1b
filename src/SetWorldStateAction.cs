/*
 * Writes a fixed float or int into the world state under the configured key array when run. The
 * abstract base holds the keys, and each subclass supplies the value and the matching setter.
 */
using UnityEngine;

public abstract class SetWorldStateAction : MonoBehaviour, IAction 
{
    public string[] keys = new string[1];

    public abstract void DoAction(object o);
}

public class SetWorldStateFloatAction : SetWorldStateAction
{
    public float newValue;

    public override void DoAction(object o)
    {
        WorldState.instance.SetFloat(keys, newValue);
    }
}

public class SetWorldStateIntAction : SetWorldStateAction
{
    public int newValue;

    public override void DoAction(object o)
    {
        WorldState.instance.SetInt(keys, newValue);
    }
}
