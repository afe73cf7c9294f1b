using UnityEngine;
public class GlobalStateIntCondition : WorldStateCondition
{
    public int threshold;

    public override bool OnCheckCondition(object o)
    {
        // Reads GlobalState using the inherited keys and compareType.
        int temp = GlobalState.instance.GetInt(keys);
        if (CompareHelper.Compare(temp, threshold, compareType))
        {
            return true;
        }
        return false;
    }
}
