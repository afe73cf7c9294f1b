/*
 * Chooses one of uniqueSpawns by weight, using the virtual position's x and y for a repeatable
 * pick. That prefab is spawned only if it has a UniqueGameObject whose key has not yet been
 * consumed. Otherwise alternatePrefab is spawned, and if that is unset nothing is spawned. Any
 * spawn is placed at this object's position and rotation as a child.
 */
using UnityEngine;

public class SpawnUniqueGameObjectOrAlt : SpawnGameObject
{
    public SpawnGroupPrefab[] uniqueSpawns;
    public GameObject alternatePrefab;

    public override GameObject OnSpawn()
    {
        WeightedSelector<GameObject> selector = new WeightedSelector<GameObject>();
        foreach(SpawnGroupPrefab p in uniqueSpawns) { selector.Add(p.prefab, p.chance); }
        Vector3 virtualPosition = transform.GetVirtualPosition();
        // The pick value runs from 0 to the sum of all chances, so a pick is repeatable for one
        // position.
        float pickValue = RandomLibrary.Range(virtualPosition.x, virtualPosition.y, 0.0F, selector.GetTotalWeight());
        GameObject chosen = selector.Select(pickValue);
        UniqueGameObject chosenComponent = null;
        if (chosen) { chosenComponent = chosen.GetComponent<UniqueGameObject>(); }
        GameObject spawnee = null;
        // A chosen prefab without a UniqueGameObject component also falls through to the
        // alternate.
        if (chosenComponent != null && chosenComponent.CanSpawn())
        {
            spawnee = chosen;
        }
        else if (alternatePrefab != null)
        {
            spawnee = alternatePrefab;
        }
        if (spawnee)
        {
            GameObject spawned = Instantiate(spawnee, transform.position, transform.rotation) as GameObject;
            spawned.transform.parent = transform;
            return spawned;
        }
        return null;
    }
}
