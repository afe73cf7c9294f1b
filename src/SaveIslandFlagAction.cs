/*
 * Records the grid position of the island under this object in the static positional save, keyed
 * by saveKey. It logs an error if the object is not on an island.
 */
using UnityEngine;

public class SaveIslandFlagAction : MonoBehaviour, IAction
{
    public string saveKey;

    public void DoAction(object o)
    {
        if(string.IsNullOrEmpty(saveKey))
        {
            Debug.LogWarning(name + ": saveKey is null or empty. Set to name of transform. Set it manually to avoid potential overwrites on same-named items", this);
            // The fallback is stored in the field, so the warning appears only once per component.
            saveKey = name;
        }

        var gridPos = IslandPlacement.instance.WorldToGrid(transform.GetVirtualPosition());
        GridPosition pos;
        // DoesContainIsland checks the cell and, on success, outputs the island's grid position,
        // which is what gets saved.
        if(IslandPlacement.instance.DoesContainIsland(gridPos.x, gridPos.y, out pos))
        {
            // The grid y becomes world z, so pos (4, 7) is saved as (4, 0, 7).
            var islandPos = new Vector3(pos.x, 0f, pos.y);
            StaticPositionalSaveMaster.instance.AddPosition(saveKey, islandPos);
        }
        else
        {
            Debug.LogError(name + " SaveIslandFlagAction failed. Tried to save on a non-island position.", this);
        }


    }
}
