/*
 * Static helpers that find the nearest IslandGenerator on a component's object or its ancestors,
 * and read that generator's terrain data wrapper.
 */
using UnityEngine;

public partial class IslandGenerator
{
    public static IslandGenerator Get(Component c)
    {
        Transform t = c.transform;
        while (t)
        {
            IslandGenerator generator = t.GetComponent<IslandGenerator>();
            if (generator)
            {
                return generator;
            }
            t = t.parent;
        }
        return null;
    }

    public static TerrainDataWrapper GetTerrainDataWrapper(Component c)
    {
        IslandGenerator g = Get(c);
        return g.terrainDataWrapper;
    }
}
