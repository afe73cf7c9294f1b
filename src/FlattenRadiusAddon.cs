/*
 * Flattens the terrain around each location chosen by a LocationChooserAddon. Heightmap samples
 * within a radius are pulled toward the location's own height, shaped by an AnimationCurve over
 * distance, and written directly into the island generator's heightmap. Zero locations are
 * skipped, and RunComplete is called in the same call even when references are missing.
 */
using UnityEngine;

public class FlattenRadiusAddon : IslandGenTreeNode
{
    public LocationChooserAddon locationsAddon;
    public float radius;
    public AnimationCurve terrainCurve;

    protected override void OnRun()
    {
        var igen = IslandGenerator.Get(this);
        if (locationsAddon && igen)
        {
            var locations = locationsAddon.locations.ToArray();
            foreach (LocRot loc in locations)
            {
                if (loc.location != Vector3.zero)
                    FlattenArea(loc.location, igen);
            }
        }
        else
        {
            Debug.LogError("FlattenRadiusAddon " + name + " requires igen and locations addon references", this);
        }

        RunComplete();
    }

    private void FlattenArea(Vector3 islandLocalPos, IslandGenerator igen)
    {
        var hcalculator = igen.heightmapCalculator;
        var gridPos = hcalculator.LocalToGrid(islandLocalPos);
        var loc = new GridPosition(Mathf.FloorToInt(gridPos.x), Mathf.FloorToInt(gridPos.y));
        float gridRadius = hcalculator.gridUnitsPerXUnit * radius;
        var positions = GridPosition.GetPositionsInCircle(loc, gridRadius);
        // The location's height divided by the terrain height gives the 0–1 heightmap value the
        // area is pulled toward.
        float curveBottom = islandLocalPos.y / igen.terrainDataWrapper.dimensions.y;
        foreach (var pos in positions)
        {
            if (pos.y < hcalculator.dimensions.z && pos.y >= 0 &&
                pos.x < hcalculator.dimensions.x && pos.x >= 0)
            {
                var dist = pos.Distance(loc);
                // 0 at the centre and 1 at the circle's edge. A curve value of 1 sets the sample
                // to the target height and 0 keeps it; 0.5 lands halfway between.
                var stepDist = dist / gridRadius;
                float curveHeight = terrainCurve.Evaluate(stepDist);
                float rowHeight = hcalculator.HeightAtGrid(pos.x, pos.y);
                float newHeight = Mathf.Lerp(rowHeight, curveBottom, curveHeight);
                // The heightmap is indexed [row y, column x].
                igen.heightMap[pos.y, pos.x] = newHeight;
            }
        }
    }
}
