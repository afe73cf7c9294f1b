/*
 * Fades the generator's shared height map radially so heights fall toward the grid edges, working
 * in a coroutine. With old set, which is the default, each cell inside a radius is scaled by a
 * linear cone and every cell past it is zeroed. That radius comes from a random edge height drawn
 * from an iterator built on the node's virtual position and randomizeString. With old cleared,
 * gradientCurve, evaluated at normalized distance, scales each cell instead. Both loops yield a
 * frame whenever the performance budget refuses another operation, and RunComplete follows the
 * last cell.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CircularGradientMaskAddon : IslandGenTreeNode
{
    public string randomizeString;
    public float maxHeight = 1;
    public float minEdgeHeight = 60;
    public bool old = true;
    public float maxEdgeHeight = 150;
    /// <summary>
    /// Overwritten by CalculateSafeRadiusScalar at the start of each mask run, so the initial value
    /// only holds before the first run.
    /// </summary>
    private float radiusScalar = .6f;
    public AnimationCurve gradientCurve = new AnimationCurve(new Keyframe[]
    {
        new Keyframe(0, 1),
        new Keyframe(1, 0)
    });

    protected override void OnRun()
    {
        StartCoroutine(ApplyMaskCoroutine());
    }

    public IEnumerator ApplyMaskCoroutine()
    {
        var igen = IslandGenerator.Get(this);
        var tDataWrapper = igen.terrainDataWrapper;
        
        IslandGenGradientMask mask = new IslandGenGradientMask();

        radiusScalar = CalculateSafeRadiusScalar(tDataWrapper, igen);

        int heightmapResolution = tDataWrapper.alphamapResolution;
        // The division is integer division before the float conversion, so resolution 512 gives a
        // centre of 255 and 513 gives 256.
        float heightmapCenter = (heightmapResolution - 1) / 2;
        // Example: resolution 512 and scalar 0.667 give a cone radius of about 341 cells, which is
        // wider than the half-grid of 256.
        mask.radius = heightmapResolution * radiusScalar;
        mask.center = new Vector2(heightmapCenter, heightmapCenter);
        mask.gridSize = tDataWrapper.alphamapResolution;
        mask.min = 0;
        mask.max = maxHeight;
          
        int gridSize = tDataWrapper.alphamapResolution;
        // Used only by the curve branch, which centres on gridSize / 2 rather than on the mask
        // centre.
        int radius = gridSize / 2;
        // The array is the generator's own heightMap, so the loops below modify it in place.
        float[,] grid = igen.heightMap;

        if (old)
        {
            float d;
            for (int y = 0; y < gridSize; y++)
            {
                for (int x = 0; x < gridSize; x++)
                {
                    d = Vector2.Distance(new Vector2(x, y), new Vector2(mask.center.x, mask.center.y));
                    if (d <= mask.radius)
                    {
                        // The multiplier falls linearly from max at the centre to min at the
                        // radius. With radius 300, d 150, min 0 and max 1 it is 0.5.
                        float maskVal = ((mask.radius - d) / mask.radius) * (mask.max - mask.min) + mask.min;
                        grid[x, y] = grid[x, y] * maskVal;
                    }
                    else
                    {
                        grid[x, y] = 0;
                    }

                    // Each cell costs one budget unit. When permission is refused, the loop
                    // resumes on the next frame.
                    if (!PerformanceMaster.PermissionForOperation(1))
                        yield return null;
                }
            }
        }
        else
        {
            Vector2 center = new Vector2(radius, radius);
            for (int y = 0; y < gridSize; y++)
            {
                for (int x = 0; x < gridSize; x++)
                {
                    float distFromCenter = Vector2.Distance(new Vector2(x, y), center);
                    // This is 0 at the centre and 1 at half the grid width from it, and it reaches
                    // about 1.41 in the corners.
                    float normalizedDistance = distFromCenter / radius;
                    
                    float scalar = gradientCurve.Evaluate(normalizedDistance);
                    grid[x, y] *= scalar;

                    if (!PerformanceMaster.PermissionForOperation(1))
                        yield return null;
                }
            }
        }
        RunComplete();
    }

    /// <summary>
    /// Sizes the cone so that, with maxHeight 1, the multiplier at distance res/2 from the centre
    /// equals edgeHeight / terrainHeight. Example: resolution 512 gives radius 256. With terrain
    /// height 600 and edge height 150, safeRadius = 256 / 0.75 ≈ 341.3, so the scalar is 341.3 /
    /// 512 ≈ 0.667. At distance 256 the cone gives (341.3 − 256) / 341.3 = 0.25.
    /// </summary>
    private float CalculateSafeRadiusScalar(TerrainDataWrapper tDataWrapper, IslandGenerator igen)
    {
        // An empty string is only logged, and the method carries on with it.
        if (randomizeString.Length == 0)
            Debug.LogError("CircularGradientMaskAddon requires non-empty randomize string", this);
        Vector3 position = transform.GetVirtualPosition();
        RandomLibraryIterator rand = RandomLibraryIterator.CreateIterator(position, randomizeString);


        float radius = tDataWrapper.alphamapResolution / 2.0f;
        float terrainHeight = igen.terrainDimensions.y;


        float edgeHeight = rand.NextRange(minEdgeHeight, maxEdgeHeight);
        float safeRadius = radius / (1.0f - (edgeHeight / terrainHeight));
        float safeRadiusScalar = (safeRadius) / (radius * 2);
        return safeRadiusScalar;
    }

    private void ApplyCustomGradient(float[,] grid, int gridSize, AnimationCurve animCurve)
    {
        int radius = gridSize / 2;
        Vector2 center = new Vector2(radius, radius);
        for (int y = 0; y < gridSize; y++)
        {
            for (int x = 0; x < gridSize; x++)
            {
                float distFromCenter = Vector2.Distance(new Vector2(x, y), center);
                float normalizedDistance = distFromCenter / radius;

                float scalar = gradientCurve.Evaluate(normalizedDistance);
                grid[x, y] *= scalar;
            }
        }
    }
}
