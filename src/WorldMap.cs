using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The islands of the world around the origin as island placement lays them out: the size
/// constraints of each island, by the cell the island starts in.
/// </summary>
public class WorldMap : MonoBehaviour
{
    [Tooltip("Cells read each way from the origin.")]
    public int range = 10;

    public Dictionary<GridPosition, IslandSpawnConstraints> islands = new Dictionary<GridPosition, IslandSpawnConstraints>();

    /// <summary>
    /// Reads the islands starting in the cells from -range up to range - 1 on each axis.
    /// </summary>
    public void BuildIslandData()
    {
        islands.Clear();
        for (int x = -range; x < range; x++)
        {
            for (int y = -range; y < range; y++)
            {
                GridPosition position = new GridPosition(x, y);
                if (IslandPlacement.instance.IsIslandSpawnOrigin(position))
                {
                    islands[position] = IslandPlacement.instance.GetConstraintsForGridLoc(position);
                }
            }
        }
    }
}
