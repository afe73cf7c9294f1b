/*
 * Passes when StaticPositionalSaveMaster holds a saved position for saveKey at the root of the
 * island under this object; not inverts.
 */
using UnityEngine;

public class IslandFlagCondition : Condition
{
    public string saveKey;
    public bool not;
    public override bool OnCheckCondition(object o)
    {
        // An empty key falls back to this object's name and keeps it, so objects with the same
        // name share one key.
        if (string.IsNullOrEmpty(saveKey))
        {
            Debug.LogWarning(name + ": saveKey is null or empty. Set to name of transform. Set it manually to avoid potential overwrites on same-named items", this);
            saveKey = name;
        }

        GridPosition gridPos = IslandPlacement.instance.WorldToGrid(transform.GetVirtualPosition());
        GridPosition islandRoot;
        if (IslandPlacement.instance.DoesContainIsland(gridPos.x, gridPos.y, out islandRoot))
        {

            // The island root's grid x and y become the x and z of the lookup vector, with y set
            // to 0.
            Vector3 islandKey = new Vector3(islandRoot.x, 0, islandRoot.y);

            return StaticPositionalSaveMaster.instance.HasPosition(saveKey, islandKey) ^ not;
        }

        // Positions that are not on an island log an error and fail regardless of not.
        Debug.LogError(name + " IslandFlagCondition failed. Tried to check on a non-island position.", this);
        return false;
    }
}
