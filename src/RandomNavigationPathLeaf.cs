/*
 * Searches for a path to a random walkable grid cell as a behaviour-tree leaf. Each attempt picks
 * a destination and asks the NavUnit whether a path exists. The callback either keeps the path,
 * starts another attempt, or gives up. BehaviorUpdate reports Running until then, followed by
 * Success with the path stored under pathDataKey, or Failure.
 */
using UnityEngine;
using System.Collections.Generic;
using BTree;

/// <summary>
/// Finds a random path to a walkable location on the grid.
/// </summary>
public class RandomNavigationPathLeaf : Behavior 
{
    /// <summary>
    /// A negative radius samples the whole grid. Zero or more limits sampling to that radius around
    /// the unit.
    /// </summary>
    public float radius = -1;

    public string navUnitDataKey = "NavUnit";
    public string pathDataKey = "Path"; //IEnumerable<Vector3>

    private NavUnit navUnit;
    private NavGrid navGrid;
    private IEnumerable<Vector3> myPath;
    private bool searchActive;
    private int attemptCount;

    private readonly int ATTEMPTS_UNTIL_FAIL = 10;


    protected override void OnIntialize()
    {
        this.navUnit = _data.GetObjectData<NavUnit>(navUnitDataKey);
        this.AssertNotNull(navUnit);
        this.navGrid = navUnit.navGrid;

        myPath = null;
        // Reset on each initialization so every run gets its full set of retries.
        attemptCount = 0;
        searchActive = true;
        Search();
    }

    protected override BTStatus BehaviorUpdate()
    {
        if (searchActive)
        {
            return BTStatus.Running;
        }
        else
        {
            if (myPath != null)
            {
                _data.objectData[pathDataKey] = myPath;
                return BTStatus.Success;
            }
            else
            {
                return BTStatus.Failure;
            }
        }
    }

    private void PathSearchCallback(bool pathExists, IEnumerable<Vector3> path)
    {
        // Only success or running out of attempts clears searchActive. A failed attempt with
        // retries left keeps the leaf Running.
        if(pathExists)
        {
            myPath = path;
            searchActive = false;
        }
        else if(attemptCount <= ATTEMPTS_UNTIL_FAIL)
        {
            Search();
        }
        else
        {
            searchActive = false;
        }
    }

    private void Search()
    {
        attemptCount++;
        Vector3 destination = GetRandomDestination();
        navUnit.DoesPathExist(destination, PathSearchCallback);
    }

    private Vector3 GetRandomDestination()
    {
        Vector3 randomDestination;
        
        if(radius < 0)
        {
            randomDestination = navGrid.GetRandomWalkableLocation();
        }
        else
        {
            // Sampling is centred on the unit's virtual position, not its raw world position.
            randomDestination = navGrid.GetRandomWalkableLocation(navUnit.transform.GetVirtualPosition(), radius);
        }
        return randomDestination; 

    }


}
