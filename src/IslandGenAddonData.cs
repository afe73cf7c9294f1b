/*
 * Carries a single TerrainDataWrapper reference and has no behaviour of its own.
 */
using UnityEngine;

public class IslandGenAddonData
{
    public TerrainDataWrapper tDataWrapper;
}
