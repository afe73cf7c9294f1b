/*
 * Compares the int stored in GlobalState under the inherited keys with threshold, using the
 * inherited compareType.
 */
using UnityEngine;
public class GlobalStateIntCondition : WorldStateCondition
{
    public int threshold;

    public override bool OnCheckCondition(object o)
    {
        if (CompareHelper.Compare(GlobalState.instance.GetInt(keys), threshold, compareType))
        {
            return true;
        }
        return false;
    }
}
