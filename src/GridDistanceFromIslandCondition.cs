/*
 * Compares IslandPlacement's integer closestIslandDistance with distance, which defaults to 1,
 * using compareType.
 */
using UnityEngine;

public class GridDistanceFromIslandCondition : Condition
{
    public CompareType compareType;
    public int distance = 1;

    public override bool OnCheckCondition(object o)
    {
        int dist = IslandPlacement.instance.closestIslandDistance;
        if (CompareHelper.Compare(dist, distance, compareType))
        {
            return true;
        }
        return false;
    }
}
