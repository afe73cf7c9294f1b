using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills the generator's shared height map with two Perlin noise layers, using a third layer as the
/// per-cell mix weight. Sample coordinates are grid positions scaled to world units and offset by
/// the node's virtual position, so nodes at different places read different parts of the noise
/// field. With randomize set, the noise settings are first redrawn from that position. OnRun does
/// the sampling on a worker thread through SaltLoom and queues RunComplete back to the main thread.
/// </summary>
public class PerlinBumpAddon : IslandGenTreeNode
{
    public bool randomize;
    public PerlinNoiseParameters perlin1;
    public PerlinNoiseParameters perlin2;
    public PerlinNoiseParameters mixMask;
    private TerrainDataWrapper _tDataWrapper;

    protected override void OnRun()
    {
        var position = VirtualPosition.WorldToVirtual(transform);
        if (randomize)
            RandomizePerlins(position);

        var igen = IslandGenerator.Get(this);
        _tDataWrapper = IslandGenerator.GetTerrainDataWrapper(this);
        // World units per grid cell. For example, a width of 1000 at resolution 512 gives about
        // 1.95.
        float localUnitsPerGridUnit = _tDataWrapper.dimensions.x / _tDataWrapper.alphamapResolution;
        // The loop writes igen.heightMap off the main thread, and completion is queued to the main
        // thread rather than called here.
        SaltLoom.RunAsync(() =>
        {
            for (int y = 0; y < _tDataWrapper.alphamapResolution; y++)
            {
                for (int x = 0; x < _tDataWrapper.alphamapResolution; x++)
                {
                    // Example: cell x 10 with 1.95 units per cell at virtual x 500 samples at
                    // 519.5.
                    float xMod = (x * localUnitsPerGridUnit) + position.x;
                    float yMod = (y * localUnitsPerGridUnit) + position.z;
                    float sample1 = perlin1.SampleNormalizedNoise(xMod, yMod);
                    float sample2 = perlin2.SampleNormalizedNoise(xMod, yMod);
                    float maskSample = mixMask.SampleNormalizedNoise(xMod, yMod);
                    // Mask-weighted blend, halved. For example, samples 0.8 and 0.4 with mask 0.25
                    // give (0.2 + 0.3) / 2 = 0.25.
                    igen.heightMap[x, y] = (sample1 * maskSample + sample2 * (1 - maskSample)) / 2;
                }
            }

            SaltLoom.QueueOnMainThread(RunComplete);
        });
    }

    private IEnumerator BumpCoroutine()
    {
        var position = VirtualPosition.WorldToVirtual(transform);
        position = new Vector3(Mathf.Round(position.x), Mathf.Round(position.y), Mathf.Round(position.z));
        if(randomize)
            RandomizePerlins(position);

        var igen = IslandGenerator.Get(this);
        _tDataWrapper = IslandGenerator.GetTerrainDataWrapper(this);
        float localUnitsPerGridUnit = _tDataWrapper.dimensions.x / _tDataWrapper.alphamapResolution;
        for (int y = 0; y < _tDataWrapper.alphamapResolution; y++)
        {
            for (int x = 0; x < _tDataWrapper.alphamapResolution; x++)
            {
                float xMod = (x * localUnitsPerGridUnit) + position.x;
                float yMod = (y * localUnitsPerGridUnit) + position.z;
                float sample1 = perlin1.SampleNormalizedNoise(xMod, yMod);
                float sample2 = perlin2.SampleNormalizedNoise(xMod, yMod);
                float maskSample = mixMask.SampleNormalizedNoise(xMod, yMod);
                igen.heightMap[x, y] = (sample1 * maskSample + sample2 * (1 - maskSample)) / 2;
                if (!PerformanceMaster.PermissionForOperation(50))
                    yield return null;
            }
        }
        RunComplete();
    }

    private void RandomizePerlins(Vector3 position)
    {
        // Every setting, the shifts too, is drawn from the position-seeded iterator, so the same
        // spot always gets the same noise.
        RandomLibraryIterator rand = new RandomLibraryIterator(position.x, position.z);
        // The draws happen in a fixed order, so reordering or adding a draw changes every later
        // setting.
        perlin1.octaves = rand.NextRange(1, 5);
        perlin2.octaves = rand.NextRange(3, 6);
        perlin1.persistance = rand.NextRange(.3f, .5f);
        perlin2.persistance = rand.NextRange(.4f, .6f);
        perlin1.zoom = rand.NextRange(20f, 40f);
        perlin2.zoom = rand.NextRange(10f, 30f);
        mixMask.zoom = rand.NextRange(25f, 55f);
        // Only one shift axis is drawn per layer, and the other axis keeps its serialized value.
        perlin1.shift.x = rand.NextRange(-10000, 10000);
        perlin2.shift.y = rand.NextRange(-10000, 10000);
        mixMask.shift.x = rand.NextRange(-10000, 10000);
    }
}
