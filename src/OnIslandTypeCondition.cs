/*
 * Passes when this object stands on an island whose spawn constraints name islandTypePrefab as the
 * generator; not inverts.
 */
using UnityEngine;

public class OnIslandTypeCondition : Condition
{
    public GameObject islandTypePrefab;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        GridPosition pos = IslandPlacement.instance.GlobalToGrid(transform.GetVirtualPosition());
        GridPosition resultPos;
        if (IslandPlacement.instance.DoesContainIsland(pos.x, pos.y, out resultPos))
        {
            IslandSpawnConstraints constraints = IslandPlacement.instance.GetConstraintsForGridLoc(resultPos);
            if (constraints)
            {
                return (constraints.islandGenPrefab == islandTypePrefab) ^ not;
            }
            // Missing constraints log an error and fall through to return not, the same as being
            // off any island.
            Debug.LogError("Failed to get constraints", this);
        }
        return not;
    }
}
