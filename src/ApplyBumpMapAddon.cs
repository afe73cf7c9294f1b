/*
 * Writes the generator's shared height map into its terrain data, then rebuilds the generator's
 * heightmap calculator from that terrain before completing.
 */
using UnityEngine;

public class ApplyBumpMapAddon : IslandGenTreeNode
{
    protected override void OnRun()
    {
        var igen = IslandGenerator.Get(this);
        igen.terrainData.SetHeights(0, 0, igen.heightMap);
        var terrain = igen.terrainTransform.GetComponent<Terrain>();
        igen.heightmapCalculator = HeightmapCalculator2.GenerateFromTerrain(terrain);
        RunComplete();
    }
}
