/*
 * Compares the generator prefab of the island under this object with each entry of
 * islandTypePrefabs through CompareHelper.CompareMany, using or and not.
 */
using UnityEngine;

public class OnIslandTypesCondition : Condition
{
    public GameObject[] islandTypePrefabs;
    public bool not;
    public bool or;

    public override bool OnCheckCondition(object o)
    {
        GridPosition pos = IslandPlacement.instance.GlobalToGrid(transform.GetVirtualPosition());
        GridPosition resultPos;
        if (IslandPlacement.instance.DoesContainIsland(pos.x, pos.y, out resultPos))
        {
            IslandSpawnConstraints constraints = IslandPlacement.instance.GetConstraintsForGridLoc(resultPos);
            if (constraints)
            {
                return CompareHelper.CompareMany(islandTypePrefabs, not, or, delegate (GameObject prefabType)
                {
                    return (constraints.islandGenPrefab == prefabType);
                });
            }
            // Missing constraints, or no island, return not directly and skip CompareMany.
            Debug.LogError("Failed to get constraints", this);
        }
        return not;
    }
}
