/*
 * Sets every border cell of the shared height map to zero in a budgeted coroutine, then completes.
 * Each step clears one cell on each of the four edges, so the corner cells are written twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PinEdgesAddon : IslandGenTreeNode
{
    protected override void OnRun()
    {
        StartCoroutine(PinCoroutine());
    }
    private IEnumerator PinCoroutine()
    {
        var igen = IslandGenerator.Get(this);
        int size = igen.terrainDataWrapper.alphamapResolution;
        for (int i = 0; i < size; i++)
        {
            igen.heightMap[i, 0] = 0;
            igen.heightMap[i, size - 1] = 0;
            igen.heightMap[0, i] = 0;
            igen.heightMap[size - 1, i] = 0;
            if (!PerformanceMaster.PermissionForOperation(25))
                yield return null;
        }
        RunComplete();
    }
}
