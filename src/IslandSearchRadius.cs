/*
 * Supplies island spawn origins within a grid radius of this object or the player, ordered nearest
 * first for IslandSearch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IslandSearchRadius : IslandSearch
{
    /// <summary>
    /// If false, the origin of the search will be the position of this component's object, otherwise
    /// the player position
    /// </summary>
    public bool centerAtPlayer;

    public float searchGridRadius = 20;

    protected override GridPosition[] GetIslandGridPositions()
    {
        // ooo fancy sorting
        SortedList<float, GridPosition> foundIslands = new SortedList<float, GridPosition>();

        Vector3 origin;
        if(centerAtPlayer)
            origin = Player.instance.transform.GetVirtualPosition();
        else
            origin = transform.GetVirtualPosition();
        GridPosition gridOrigin = IslandPlacement.instance.WorldToGrid(origin);
        GridPosition[] positions = GridPosition.GetPositionsInCircle(gridOrigin, searchGridRadius);
        foreach (GridPosition gridPos in positions)
        {
            if (IslandPlacement.instance.IsIslandSpawnOrigin(gridPos))
            {
                float distance = gridOrigin.Distance(gridPos);
                // Equal distances would make Add throw, so a tie gets a random amount in zero to
                // one added until the key is free; e.g. two islands at 5 become 5 and something
                // like 5.4.
                while (foundIslands.ContainsKey(distance))
                    distance += UnityEngine.Random.value;
                foundIslands.Add(distance, gridPos);
            }
        }
        List<GridPosition> retVal = new List<GridPosition>();
        retVal.AddRange(foundIslands.Values);
        return retVal.ToArray();
    }
}
