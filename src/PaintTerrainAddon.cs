/*
 * Installs landTextures as the terrain's splat layers and builds a splatmap in a budgeted
 * coroutine. Cells above grassLevel get layer 1 and lower cells get layer 0. Any cell steeper than
 * cliffSteepness gets layer 2, whatever its height. The coroutine calls RunComplete when it
 * finishes, but the weights reach the terrain only in OnFinalize. The terrain keeps its previous
 * alphamaps until then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PaintTerrainAddon : IslandGenTreeNode
{
    public float grassLevel;
    public Texture2D[] landTextures;
    public float cliffSteepness = 45f;

    /// <summary>
    /// Stored in OnRun so OnFinalize can write to the same terrain.
    /// </summary>
    private TerrainData _terrainData;

    public float[,,] splatmapData;

    protected override void OnRun()
    {
        var igen = IslandGenerator.Get(this);
        _terrainData = igen.terrainData;

        // The prototypes are assigned first, so the alphamapLayers count that sizes splatmapData
        // matches the texture count. The painting writes layers 0 to 2, so landTextures needs at
        // least three entries.
        CreateSplatmapPrototypes(_terrainData);
        StartCoroutine(PaintTerrainCoroutine(igen.terrainData));
    }

    protected override void OnFinalize()
    {
        // Copies the whole splatmap to the terrain in one call, starting at the origin.
        _terrainData.SetAlphamaps(0, 0, splatmapData);
    }

    private void CreateSplatmapPrototypes(TerrainData terrainData)
    {
        SplatPrototype[] newSplatPrototypes = new SplatPrototype[landTextures.Length];
        for (int i = 0; i < newSplatPrototypes.Length; i++)
        {
            newSplatPrototypes[i] = new SplatPrototype();
            newSplatPrototypes[i].texture = landTextures[i];
            newSplatPrototypes[i].tileOffset = Vector2.zero;
            // Each texture repeats every 15 by 15 world units, with no offset.
            newSplatPrototypes[i].tileSize = new Vector2(15, 15);
        }
        terrainData.splatPrototypes = newSplatPrototypes;
    }

    private IEnumerator PaintTerrainCoroutine(TerrainData terrainData)
    {
        // The array is indexed as [x, y, layer], with one weight per texture. Each painted cell
        // gets exactly one layer set to 1.
        splatmapData = new float[terrainData.alphamapWidth, terrainData.alphamapHeight, terrainData.alphamapLayers];
        TerrainDataWrapper tDataWrapper = new TerrainDataWrapper(terrainData);
        for (int y = 0; y < tDataWrapper.alphamapResolution; y++)
        {
            for (int x = 0; x < tDataWrapper.alphamapResolution; x++)
            {
                float steepness = HeightmapCalculator.GetSlope(tDataWrapper, x, y);
                // Height map values are normalized, so grassLevel in world units is divided by
                // terrain height. For example, 30 over 600 gives 0.05.
                if (tDataWrapper.heightMap[x, y] > grassLevel / tDataWrapper.dimensions.y)
                {
                    splatmapData[x, y, 0] = 0f;
                    splatmapData[x, y, 1] = 1f;
                    splatmapData[x, y, 2] = 0f;
                }
                else
                {
                    splatmapData[x, y, 0] = 1f;
                    splatmapData[x, y, 1] = 0f;
                    splatmapData[x, y, 2] = 0f;
                }
                // Tested after the height choice, so a steep cell ends up on the cliff layer even
                // when it is above grass level.
                if (steepness > cliffSteepness)
                {
                    splatmapData[x, y, 0] = 0f;
                    splatmapData[x, y, 1] = 0f;
                    splatmapData[x, y, 2] = 1f;
                }

                // Each cell costs 50 budget units, which lets far fewer cells per frame through
                // than the single-unit loops.
                if (!PerformanceMaster.PermissionForOperation(50))
                    yield return null;
            }
        }
        RunComplete();
    }

    private void PaintTerrain(TerrainData terrainData)
    {
        splatmapData = new float[terrainData.alphamapWidth, terrainData.alphamapHeight, terrainData.alphamapLayers];
        TerrainDataWrapper tDataWrapper = new TerrainDataWrapper(terrainData);
        SaltLoom.RunAsync(() =>
        {
            for (int y = 0; y < tDataWrapper.alphamapResolution; y++)
            {
                for (int x = 0; x < tDataWrapper.alphamapResolution; x++)
                {
                    float steepness = HeightmapCalculator.GetSlope(tDataWrapper, x, y);
                    if (tDataWrapper.heightMap[x, y] > grassLevel / tDataWrapper.dimensions.y)
                    {
                        splatmapData[x, y, 0] = 0f;
                        splatmapData[x, y, 1] = 1f;
                        splatmapData[x, y, 2] = 0f;
                    }
                    else
                    {
                        splatmapData[x, y, 0] = 1f;
                        splatmapData[x, y, 1] = 0f;
                        splatmapData[x, y, 2] = 0f;
                    }
                    if (steepness > cliffSteepness)
                    {
                        splatmapData[x, y, 0] = 0f;
                        splatmapData[x, y, 1] = 0f;
                        splatmapData[x, y, 2] = 1f;
                    }
                }
            }

            SaltLoom.QueueOnMainThread(RunComplete);
        });
        
    }
}
