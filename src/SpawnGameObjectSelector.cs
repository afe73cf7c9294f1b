/*
 * Tries each immediate child spawner in order and returns the first object one of them produces.
 * It checks no conditions of its own.
 */
using UnityEngine;

public class SpawnGameObjectSelector : SpawnGameObject
{
    public override GameObject OnSpawn()
    {
        SpawnGameObject[] possibles = transform.GetComponentsInOnlyImmediateChildren<SpawnGameObject>();
        foreach(SpawnGameObject possible in possibles)
        {
            GameObject chosen = possible.Spawn();
            if (chosen != null) { return chosen; }
        }
        return null;
    }
}
