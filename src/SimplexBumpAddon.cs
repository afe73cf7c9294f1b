/*
 * Fills the shared height map with two simplex noise layers blended by a third mask layer. Each
 * layer's settings are drawn from its own min/max range. A first iterator, built on the virtual
 * position and randomizeString, seeds two further iterators and then draws the first layer's
 * settings. The other two layers draw from those further iterators. Sampling runs in a budgeted
 * coroutine followed by RunComplete, and the drawn settings stay in debugParams for inspection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimplexBumpAddon : IslandGenTreeNode
{
    [System.Serializable]
    public class SimplexNoiseParamRange
    {
        public NoiseSampleParameters minParam;
        public NoiseSampleParameters maxParam;

        /// <summary>
        /// Each field is drawn separately between its min and max, in declaration order, so
        /// settings within one layer are not linked.
        /// </summary>
        public NoiseSampleParameters GetRandomizedParameters(RandomLibraryIterator rand)
        {
            return new NoiseSampleParameters()
            {
                frequency = rand.NextRange(minParam.frequency, maxParam.frequency),
                lacunarity = rand.NextRange(minParam.lacunarity, maxParam.lacunarity),
                octaves = rand.NextRange(minParam.octaves, maxParam.octaves),
                persistence = rand.NextRange(minParam.persistence, maxParam.persistence),
            };
        }
    }

    public bool randomize;
    public SimplexNoiseParamRange simplex1;
    public SimplexNoiseParamRange simplex2;
    public SimplexNoiseParamRange simplexMixMask;

    public string randomizeString;

    private TerrainDataWrapper _tDataWrapper;

    /// <summary>
    /// Overwritten on each run with the three drawn settings, in layer order.
    /// </summary>
    public NoiseSampleParameters[] debugParams = new NoiseSampleParameters[3];

    protected override void OnRun()
    {
        StartCoroutine(BumpCoroutine());
    }

    private IEnumerator BumpCoroutine()
    {
        // An empty string is only logged, and generation continues with it.
        if(randomizeString.Length == 0)
            Debug.LogError("IslandGenPossibleNode requires non-zero randomize string", this);
        Vector3 position = transform.GetVirtualPosition();
        RandomLibraryIterator rand = RandomLibraryIterator.CreateIterator(position, randomizeString);
        // Four values are drawn from rand before simplex1 uses it, so reordering these lines
        // changes every layer's settings.
        RandomLibraryIterator rand2 = new RandomLibraryIterator(rand.NextValue(), rand.NextValue());
        RandomLibraryIterator rand3 = new RandomLibraryIterator(rand.NextValue(), rand.NextValue());

        // Sampling uses WorldToVirtual, while the seed came from GetVirtualPosition.
        position = VirtualPosition.WorldToVirtual(transform);
        var igen = IslandGenerator.Get(this);
        _tDataWrapper = IslandGenerator.GetTerrainDataWrapper(this);
        float localUnitsPerGridUnit = _tDataWrapper.dimensions.x / _tDataWrapper.alphamapResolution;
        NoiseSampleParameters simplex1Params = simplex1.GetRandomizedParameters(rand);
        debugParams[0] = simplex1Params;
        NoiseSampleParameters simplex2Params = simplex2.GetRandomizedParameters(rand2);
        debugParams[1] = simplex2Params;
        NoiseSampleParameters simplexMixMaskParams = simplexMixMask.GetRandomizedParameters(rand3);
        debugParams[2] = simplexMixMaskParams;

        for (int y = 0; y < _tDataWrapper.alphamapResolution; y++)
        {
            for (int x = 0; x < _tDataWrapper.alphamapResolution; x++)
            {
                float xMod = (x * localUnitsPerGridUnit) + position.x;
                float yMod = (y * localUnitsPerGridUnit) + position.z;
                float sample1 = simplex1Params.NormalizedSimplexSampleValue(xMod, yMod);
                float sample2 = simplex2Params.NormalizedSimplexSampleValue(xMod, yMod);
                float maskSample = simplexMixMaskParams.NormalizedSimplexSampleValue(xMod, yMod);
                // The same mask-weighted, halved blend as the Perlin addon. For example, 0.6 and
                // 0.2 with mask 0.5 give 0.2.
                igen.heightMap[x, y] = (sample1 * maskSample + sample2 * (1 - maskSample)) / 2;
                // Each cell costs 85 budget units before the loop has to yield.
                if (!PerformanceMaster.PermissionForOperation(85))
                    yield return null;
            }
        }
        RunComplete();
    }
}
