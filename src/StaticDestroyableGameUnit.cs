/*
 * Spawns a game unit at this position unless this key and virtual position have already been
 * recorded as destroyed. The unit's death adds that record, so a destroyed unit is not spawned
 * again.
 */
using UnityEngine;

public class StaticDestroyableGameUnit : MonoBehaviour 
{
    public GameObject gameUnitPrefab;

    public string staticSpawnKey = string.Empty;

    public void MarkAsDestroyed()
    {
        // The record is the pair of key and virtual position, so the same key can be reused at
        // different places.
        StaticPositionalSaveMaster.instance.AddPosition(staticSpawnKey, transform.GetVirtualPosition());
    }

    protected virtual void Start()
    {
        // An empty key falls back to the object's name, which may repeat across objects.
        if (staticSpawnKey.Length < 1)
        {
            staticSpawnKey = name;

            Debug.LogWarning("Setting static spawn key to the name of the transform. It is recommended that you define your own unique name", this);
        }

        // The spawned unit only reports its death when it has a GameUnit; without one it is never
        // recorded and spawns again every time.
        if (!StaticPositionalSaveMaster.instance.HasPosition(staticSpawnKey, transform.GetVirtualPosition()))
        {
            GameObject spawned = Instantiate(gameUnitPrefab, transform.position, transform.rotation) as GameObject;
            spawned.transform.parent = transform;
            GameUnit gameUnit = spawned.GetComponent<GameUnit>();
            if (gameUnit)
            {
                gameUnit.deathEvent += MarkAsDestroyed;
            }
        }
    }
}
