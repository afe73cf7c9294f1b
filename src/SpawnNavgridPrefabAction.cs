/*
 * Picks a spawn point for the inherited prefab spawn from walkable NavGrid positions within
 * spawnRadius of this object. The grid comes from the terrain of the island generator at this
 * object's virtual position. The result is either the farthest position or a random one; any
 * missing link or an empty result logs an error and returns the world origin.
 */
using UnityEngine;

public class SpawnNavgridPrefabAction : SpawnPrefabAction 
{
    public bool furthest;
    public float spawnRadius = 20;

    protected override Vector3 GetLocation () 
    {
        var generator = IslandPlacement.instance.GetGeneratorAtVirtual(transform.GetVirtualPosition());
        if (generator)
        {
            var terr = generator.terrainTransform;
            if (terr)
            {
                var navgrid = terr.GetComponent<NavGrid>();
                if (navgrid)
                {
                    var nodes = navgrid.GetWalkablePositionsInRadius(transform.position, spawnRadius, true);
                    if (nodes.Length > 0)
                    {
                        if (furthest)
                        {
                            //find the furthest away node
                            float maxDist = float.NegativeInfinity;
                            // Squared distances rank the same as true distances, and starting from
                            // negative infinity lets the first node win the first comparison.
                            var spawnPoint = nodes[0];
                            foreach (var node in nodes)
                            {
                                var dSqr = (node - transform.position).sqrMagnitude;
                                if (dSqr > maxDist)
                                {
                                    maxDist = dSqr;
                                    spawnPoint = node;
                                }
                            }
                            return spawnPoint;
                        }
                        else
                        {
                            // Integer Random.Range excludes its upper bound, so i always indexes a
                            // valid node.
                            var i = Random.Range(0, nodes.Length);
                            return nodes[i];
                        }
                    }
                }
            }
        }

        Debug.LogError(name + ": there was an error getting the correct nav grid component", this);
        return Vector3.zero;
    }
}
