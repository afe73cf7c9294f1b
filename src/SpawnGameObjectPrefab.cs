/*
 * Spawns its prefab at this object's position and rotation when its conditions hold. Otherwise it
 * falls back to its immediate child spawners in order.
 */
using UnityEngine;

public class SpawnGameObjectPrefab : SpawnGameObject
{
    public GameObject prefab;
    public override GameObject OnSpawn()
    {
        if (CheckConditions())
        {
            GameObject spawned = Instantiate(prefab, transform.position, transform.rotation) as GameObject;
            // The spawned object is parented to the spawner, so destroying the spawner also
            // destroys it unless it is moved first.
            spawned.transform.parent = transform;
            return spawned;
        }
        else
        {
            // Children are tried in order, and the first one that returns an object wins; if none
            // does, the result is null.
            SpawnGameObject[] children = transform.GetComponentsInOnlyImmediateChildren<SpawnGameObject>();
            foreach(SpawnGameObject child in children)
            {
                GameObject result = child.Spawn();
                if (result != null) { return result; }
            }
            return null;
        }
    }
}
