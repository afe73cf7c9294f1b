/*
 * Runs an asynchronous path query as a behaviour-tree leaf. Initialization reads the NavUnit and
 * target position from the blackboard and starts the query with a callback. Updates report Running
 * until the callback clears searchActive, then Success with the path stored under pathDataKey, or
 * Failure.
 */
using UnityEngine;
using System.Collections.Generic;
using BTree;

/// <summary>
/// Finds a path to the location specified by the given Vector3 key. The Vector3 must be in VirtualTransform space.
/// </summary>
public class NavigationPathLeaf : Behavior 
{
    private NavUnit navUnit;
    private IEnumerable<Vector3> myPath;
    private bool searchActive;

    public string navUnitDataKey = "NavUnit";
    public string positionVectorDataKey = "TargetPosition";
    public string pathDataKey = "Path"; //IEnumerable<Vector3>

    protected override void OnIntialize()
    {
        navUnit = _data.GetObjectData<NavUnit>(navUnitDataKey);
        this.AssertNotNull(navUnit);

        // Reset each initialization so a path from an earlier run cannot be reported.
        myPath = null;
        // Set before the query starts. If the callback ran during DoesPathExist, its false would
        // otherwise be overwritten.
        searchActive = true;

        Vector3 v;
        if(_data.GetVector3(positionVectorDataKey, out v))
        {
            navUnit.DoesPathExist(v, PathSearchCallback);
        }
        else
        {
            // A missing target position ends the search at once, so the next update returns
            // Failure.
            searchActive = false;
        }
    }

    protected override BTStatus BehaviorUpdate()
    {
        if(searchActive)
        {
            return BTStatus.Running;
        }
        else
        {
            if(myPath != null)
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

    /// <summary>
    /// A failed search leaves myPath null, which BehaviorUpdate turns into Failure.
    /// </summary>
    private void PathSearchCallback(bool pathExists, IEnumerable<Vector3> path)
    {
        searchActive = false;
        if(pathExists)
        {
            myPath = path;
        }
    }
}
