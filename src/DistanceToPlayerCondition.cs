/*
 * Compares the distance from this object to the player against threshold. It fails when there is
 * no player.
 */
using UnityEngine;

public class DistanceToPlayerCondition : Condition
{
    public CompareType compareType;
    public float threshold = 20;
    public override bool OnCheckCondition(object o)
    {
        if (Player.instance)
        {
            // Compares squared values to avoid a square root, so a threshold of 20 is compared
            // against 400.
            float dist = (Player.instance.transform.position - transform.position).sqrMagnitude;
            return CompareHelper.Compare(dist, threshold * threshold, compareType);
        }
        return false;
    }
}
