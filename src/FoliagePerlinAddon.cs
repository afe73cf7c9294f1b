/*
 * Computes a density factor for FoliageAddon from the Perlin masks of blankets that have spawned.
 * The smallest per-blanket value is mapped through modificationFromPrefabs and inverted when
 * subtractFromAreas is false; with no spawned blankets the curve gets 1.
 */
using UnityEngine;


public class FoliagePerlinAddon : MonoBehaviour
{
    public BlanketPrefabsAddon[] blanketPrefabs;
    public float perlinGrowAmount = 0;
    public AnimationCurve modificationFromPrefabs = new AnimationCurve(new Keyframe(0, 0, 1, 1),
        new Keyframe(1, 1, 1, 1));
    public bool subtractFromAreas = true;

    public float CheckPerlin(Vector3 location)
    {
        float val;
        float mod = 1;
        foreach (var b in blanketPrefabs)
        {
            val = b.perlinParams.SampleNormalizedNoise(location.x, location.z);
            float perlinPoint = b.perlinThreshold + perlinGrowAmount;
            float curVal = 0;
            if (!b.didSpawn)
                continue;

            // Above threshold plus growth the value is 1; below, it ramps from 0 at noise -0.5 to
            // 1 at the threshold. Threshold 0.3 and noise 0.1 give 0.6 / 0.8 = 0.75.
            if (val > perlinPoint)
                curVal = 1;
            else
                curVal = (val + .5f) / (perlinPoint + .5f);
            if (curVal < mod)
                mod = curVal;
        }
        mod = modificationFromPrefabs.Evaluate(Mathf.Clamp01(mod));
        if (!subtractFromAreas)
            mod = 1 - mod;
        return mod;
    }
}
