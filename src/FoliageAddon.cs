/*
 * Fills the terrain's detail (grass) layers. OnRun sets the detail resolution, adds a
 * FoliageOption component to the terrain, and starts a coroutine that builds Unity
 * DetailPrototypes from the IslandGenDetail settings. For each prototype it then computes a
 * density grid from height and slope, optionally shaped by FoliagePerlinAddon components on the
 * same object. Randomness is seeded from the rounded island virtual position and randomizeString,
 * so one island gets the same layout each time. All layers are written to the TerrainData together
 * before RunComplete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FoliageAddon : IslandGenTreeNode
{
    private TerrainData _terrainData;

    public IslandGenDetail[] detailPrototypes;
    private DetailPrototype[] _prototypes;
    /// <summary>
    /// Holds a copy of each layer's grid until all layers are built and applied together.
    /// </summary>
    private List<DetailValuesWrapper> _detailValues = new List<DetailValuesWrapper>();
    public string randomizeString;
    public int foliageDetailResolution = 256;

    protected override void OnRun()
    {
        _terrainData = IslandGenerator.Get(this).terrainData;
        // Unity's second argument is the resolution per patch.
        _terrainData.SetDetailResolution(foliageDetailResolution, 8);
        islandGenScript.terrainTransform.gameObject.AddComponent<FoliageOption>();
        StartCoroutine(GenerateFoliageCoroutine(_terrainData));
    }

    /// <summary>
    /// Background-thread form: same prototype setup, then each allowed cell gets NextRange(0,
    /// maximumPerBlock) without the targetPerBlock, blending or Perlin shaping; layers are applied
    /// on the main thread.
    /// </summary>
    private void GenerateFoliage(TerrainData terrainData)
    {
        _prototypes = new DetailPrototype[detailPrototypes.Length];
        var tdataWrapper = new TerrainDataWrapper(_terrainData);

        RandomLibraryIterator rand = new RandomLibraryIterator(transform.position.x, transform.position.z);
        Vector3 islandPos = transform.GetVirtualPosition();
        islandPos = new Vector3(Mathf.Round(islandPos.x), 0, Mathf.Round(islandPos.z));
        // Positions that round to the same whole numbers, with the same string, give the same
        // random sequence.
        rand = RandomLibraryIterator.CreateIterator(islandPos, randomizeString);
        for (int i = 0; i < _prototypes.Length; ++i)
        {
            _prototypes[i] = detailPrototypes[i].CreateDetailPrototype(rand);
            _prototypes[i].renderMode = DetailRenderMode.Grass;
            _prototypes[i].renderMode = detailPrototypes[i].renderMode;
        }
        _terrainData.detailPrototypes = _prototypes;
        _detailValues.Clear();
        SaltLoom.RunAsync(() =>
        {
            for (int i = 0; i < _prototypes.Length; ++i)
            {
                int res = tdataWrapper.detailResolution;
                int[,] dValues = new int[res, res];
                for (int j = 0; j < res; j++)
                {
                    for (int m = 0; m < res; m++)
                    {
                        var detail = HeightmapCalculator.DetailToAlpha(m, j, tdataWrapper);
                        var slopeHeight = HeightmapCalculator.GetLocalHeightAndSlope(tdataWrapper, detail.x, detail.y);
                        if (slopeHeight.x > detailPrototypes[i].minSpawnHeight && slopeHeight.x < detailPrototypes[i].maxSpawnHeight
                            && slopeHeight.y > detailPrototypes[i].minSpawnSteepness && slopeHeight.y < detailPrototypes[i].maxSpawnSteepness)
                        {
                            dValues[m, j] = rand.NextRange(0, detailPrototypes[i].maximumPerBlock);
                        }
                    }
                }
                _detailValues.Add(new DetailValuesWrapper(i, dValues, res));
            }

            SaltLoom.QueueOnMainThread(() =>
            {
                foreach (var d in _detailValues)
                {
                    _terrainData.SetDetailLayer(0, 0, d.index, d.detailValues);
                }
                _terrainData.RefreshPrototypes();
                RunComplete();

            });
        });
    }


    private IEnumerator GenerateFoliageCoroutine(TerrainData terrainData)
    {
        _prototypes = new DetailPrototype[detailPrototypes.Length];
        TerrainDataWrapper tdataWrapper = new TerrainDataWrapper(_terrainData);

        RandomLibraryIterator rand = new RandomLibraryIterator(transform.position.x, transform.position.z);
        Vector3 islandPos = transform.GetVirtualPosition();
        islandPos = new Vector3(Mathf.Round(islandPos.x), 0, Mathf.Round(islandPos.z));
        rand = RandomLibraryIterator.CreateIterator(islandPos, randomizeString);
        for (int i = 0; i < _prototypes.Length; ++i)
        {
            _prototypes[i] = detailPrototypes[i].CreateDetailPrototype(rand);
            _prototypes[i].renderMode = DetailRenderMode.Grass;
            _prototypes[i].renderMode = detailPrototypes[i].renderMode;
            // Mesh prototypes render as billboards when the old-grass option is on, otherwise as
            // meshes with billboard mode turned into Grass; texture-only prototypes have VertexLit
            // turned into Grass.
            if (_prototypes[i].prototype != null)
            {
                if (GameOptionsMaster.instance && GameOptionsMaster.instance.oldGrass)
                    _prototypes[i].renderMode = DetailRenderMode.GrassBillboard;
                else
                {
                    _prototypes[i].usePrototypeMesh = true;
                    if (_prototypes[i].renderMode == DetailRenderMode.GrassBillboard)
                        _prototypes[i].renderMode = DetailRenderMode.Grass;
                }
            }
            else if (_prototypes[i].renderMode == DetailRenderMode.VertexLit)
                _prototypes[i].renderMode = DetailRenderMode.Grass;
        }
        _terrainData.detailPrototypes = _prototypes;
        _detailValues.Clear();
        // Each prototype gets a res-by-res grid indexed [m, j], where m steps along x and j along
        // y.
        for (int i = 0; i < _prototypes.Length; ++i)
        {
            int res = tdataWrapper.detailResolution;
            int[,] dValues = new int[res, res];
            for (int j = 0; j < res; j++)
            {
                for (int m = 0; m < res; m++)
                {
                    // Maps the detail cell to alphamap coordinates, where height and slope are
                    // sampled.
                    var detail = HeightmapCalculator.DetailToAlpha(m, j, tdataWrapper);
                    var slopeHeight = HeightmapCalculator.GetLocalHeightAndSlope(tdataWrapper, detail.x, detail.y);
                    // Every bound is strict, so cells exactly at a limit get nothing.
                    if (slopeHeight.x > detailPrototypes[i].minSpawnHeight && slopeHeight.x < detailPrototypes[i].maxSpawnHeight
                        && slopeHeight.y > detailPrototypes[i].minSpawnSteepness && slopeHeight.y < detailPrototypes[i].maxSpawnSteepness)
                    {
                        // A fractional target gives each allowed cell one detail with that
                        // probability; 0.25 fills about a quarter of them.
                        if (detailPrototypes[i].targetPerBlock < 1)
                        {
                            float percentage = rand.NextRange(0f, 1f);
                            if (percentage >= detailPrototypes[i].targetPerBlock)
                            {
                                dValues[m, j] = 0;
                            }
                            else
                            {
                                dValues[m, j] = 1;
                            }
                        }
                        else
                        {
                            // The count is drawn between these bounds: target 10 with
                            // spreadConsistency 0.8 gives 8 to 12.
                            float minPerBlock = detailPrototypes[i].targetPerBlock * detailPrototypes[i].spreadConsistency;
                            float maxPerBlock = detailPrototypes[i].targetPerBlock + (1 - detailPrototypes[i].spreadConsistency) * detailPrototypes[i].targetPerBlock;
                            // Fades density from 0 at minSpawnHeight to 1 at blendSpawnHeight
                            // above it; with blend 10, a height 5 above the minimum gives 0.5. The
                            // steepness factor fades likewise toward maxSpawnSteepness.
                            float perlinMod = Mathf.Clamp01(
                                (slopeHeight.x - detailPrototypes[i].minSpawnHeight) / detailPrototypes[i].blendSpawnHeight);
                            perlinMod *= Mathf.Clamp01(
                                (detailPrototypes[i].maxSpawnSteepness - slopeHeight.y) / detailPrototypes[i].blendSpawnSteepness);

                            // Every FoliagePerlinAddon on this object multiplies the factor, so
                            // any one returning 0 clears the cell.
                            var perlins = GetComponents<FoliagePerlinAddon>();
                            Vector3 localLoc = HeightmapCalculator.GridToLocal(m * (tdataWrapper.dimensions.x / (res * 2)), j * (tdataWrapper.dimensions.x / (res * 2)), tdataWrapper);
                            // Offsetting by the island's virtual x and z gives the world-space
                            // point the Perlin addons sample.
                            localLoc = new Vector3(localLoc.x + transform.GetVirtualPosition().x, 0, localLoc.y + transform.GetVirtualPosition().z);
                            foreach (var p in perlins)
                            {
                                perlinMod *= p.CheckPerlin(localLoc);
                            }
                            // Random count times the factor, rounded and clamped to
                            // 0..maximumPerBlock; a draw of 11 times 0.4 gives 4.
                            dValues[m, j] = Mathf.Clamp(Mathf.RoundToInt(rand.NextRange(minPerBlock, maxPerBlock) * perlinMod), 0, detailPrototypes[i].maximumPerBlock);

                        }

                    }
                    // Yields when the performance budget refuses another cell.
                    if (!PerformanceMaster.PermissionForOperation(50))
                        yield return null;
                }
            }

            _detailValues.Add(new DetailValuesWrapper(i, dValues, res));
        }

        // Layers are written only after every grid is built, then prototypes are refreshed.
        foreach (var d in _detailValues)
        {
            _terrainData.SetDetailLayer(0, 0, d.index, d.detailValues);
        }
        _terrainData.RefreshPrototypes();
        RunComplete();
    }

    /// <summary>
    /// Pairs a layer index with its own element-by-element copy of a square grid whose side is
    /// length.
    /// </summary>
    private class DetailValuesWrapper
    {
        public int[,] detailValues;
        public int index;

        public DetailValuesWrapper(int index, int[,] values, int length)
        {
            detailValues = new int[length, length];
            for (int i = 0; i < length; i++)
            {
                for (int j = 0; j < length; j++)
                {
                    detailValues[j, i] = values[j, i];
                }
            }
            this.index = index;
        }
    }
}
