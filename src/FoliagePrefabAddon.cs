/*
 * Appends its own IslandGenDetail entries to the detailPrototypes of the FoliageAddon on this
 * object or a parent, keeping existing entries first, then reports completion. It writes no detail
 * values; it only lengthens the list FoliageAddon reads at the start of its generation, so the
 * entries take effect only if this runs first. Running it again appends the same entries again.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class FoliagePrefabAddon : IslandGenTreeNode
{
    private TerrainData _terrainData;
    public IslandGenDetail[] detailPrototypes;
    private IslandGenDetail[] _prototypes;
    public float maxSteepness = 45;
    public float minHeight = 60;


    protected override void OnRun()
    {
        _terrainData = IslandGenerator.Get(this).terrainData;
        StartCoroutine(GenerateFoliagePrefabCoroutine(_terrainData));
    }

    private IEnumerator GenerateFoliagePrefabCoroutine(TerrainData terrainData)
    {
        var foliageAddon = GetComponentInParent<FoliageAddon>();
        var oldDetailPrototypes = foliageAddon.detailPrototypes;
        var prevDetailLength = oldDetailPrototypes.Length;
        _prototypes = new IslandGenDetail[detailPrototypes.Length + prevDetailLength];
        // Existing entries keep their positions, so their detail layer indices do not change.
        for (int i = 0; i < prevDetailLength; i++)
        {
            _prototypes[i] = oldDetailPrototypes[i];
        }
        for (int i = prevDetailLength; i < prevDetailLength + detailPrototypes.Length; i++)
        {
            _prototypes[i] = detailPrototypes[i - prevDetailLength];
        }
        foliageAddon.detailPrototypes = _prototypes;
        RunComplete();
        if (_terrainData == null)
            yield return null;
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
