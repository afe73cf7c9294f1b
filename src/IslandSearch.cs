/*
 * Searches candidate island spawn origins supplied by a subclass for one whose generator prefab
 * matches the configured types and whose conditions pass. Find stops at the first match, in the
 * order the subclass returns them, and can run follow-up actions on it. FindAll collects every
 * match. Each candidate's constraints come from IslandPlacement.instance, are filtered by
 * IsCorrectIslandType, then go with the prefab in an IslandSearchConditionParam to
 * CheckConditions.
 */
using UnityEngine;
using System.Collections.Generic;


public abstract class IslandSearch : Conditional 
{
    /// <summary>
    /// An empty array matches every island type; see IsCorrectIslandType.
    /// </summary>
    public GameObject[] islandTypePrefabs;
    public GameObject FindActions;
    /// <summary>
    /// Order matters to Find, which returns the first match in this order.
    /// </summary>
    protected abstract GridPosition[] GetIslandGridPositions();
    
    public bool Find(out GridPosition foundPos)
    {
        GridPosition[] islandSpawnOrigins = GetIslandGridPositions();
        foreach (GridPosition gridPos in islandSpawnOrigins)
        {
            // The zero grid position is never accepted as a result here.
            if (gridPos == GridPosition.zero)
                continue;

            IslandSpawnConstraints constraints = IslandPlacement.instance.GetConstraintsForGridLoc(gridPos);
            if (IsCorrectIslandType(constraints.islandGenPrefab))
            {
                IslandSearchConditionParam args = new IslandSearchConditionParam(gridPos, constraints.islandGenPrefab);
                if (CheckConditions(args))
                {
                    foundPos = gridPos;
                    if(FindActions != null)
                        FindActions.RunActions(foundPos);
                    return true;
                }
            }
        }

        // On failure foundPos is a default GridPosition, so callers must check the return value.
        foundPos = new GridPosition();
        return false;
    }

    public GridPosition[] FindAll()
    {
        // brute force it:
        List<GridPosition> foundLocs = new List<GridPosition>();
        GridPosition[] islandSpawnOrigins = GetIslandGridPositions();
        foreach (GridPosition gridPos in islandSpawnOrigins)
        {
            IslandSpawnConstraints constraints = IslandPlacement.instance.GetConstraintsForGridLoc(gridPos);
            if (IsCorrectIslandType(constraints.islandGenPrefab))
            {
                IslandSearchConditionParam args = new IslandSearchConditionParam(gridPos, constraints.islandGenPrefab);
                if (CheckConditions(args))
                {
                    foundLocs.Add(gridPos);
                }
            }
        }
        return foundLocs.ToArray();
    }
    bool IsCorrectIslandType(GameObject islandTypePrefab)
    {
        // An empty filter means no type restriction.
        if(islandTypePrefabs.Length == 0) return true;
        foreach (GameObject prefab in islandTypePrefabs)
        {
            if (prefab == islandTypePrefab)
                return true;
        }
        return false;
    }
}


public class IslandSearchConditionParam
{
    public GridPosition gridPos;
    public GameObject generatorPrefab;

    public IslandSearchConditionParam(GridPosition gridPos, GameObject generatorPrefab)
    {
        this.gridPos = gridPos;
        this.generatorPrefab = generatorPrefab;
    }
}


public class IslandSearchResults
{
    public GridPosition gridPosition;
}
