/*
 * Compares the grid distance between the IslandSearch object's position and its found result
 * against threshold. If the search script is unassigned it is taken from this object. A failed
 * search yields float.MaxValue.
 */
using UnityEngine;

#pragma warning disable 0168

public class DistanceToIslandSearchResultCondition : Condition
{

    public IslandSearch islandSearchScript;
    public CompareType compareType;
    public float threshold;

    public override bool OnCheckCondition(object o)
    {
        // The component found here is stored in the field for later calls.
        if (!islandSearchScript)
        {
            islandSearchScript = GetComponent<IslandSearch>();
        }

        if (islandSearchScript)
        {
            return CompareHelper.Compare(DistanceToNearestResult(), threshold, compareType);
        }
        else
        {
            Debug.LogWarning(name + " DistanceToIslandSearchResultCondition requires reference to island search script");
            return false;
        }
    }

    float DistanceToNearestResult()
    {

        GridPosition resultPos;
        if (islandSearchScript.Find(out resultPos))
        {
            // Converts the search object's virtual world position to grid space before measuring
            // the distance to the result.
            return IslandPlacement.instance.WorldToGrid(islandSearchScript.transform.GetVirtualPosition()).SquareDistance(resultPos);
        }
        else
        {
            // When there is no result, the distance counts as maximally far.
            return float.MaxValue;
        }
    }
}
