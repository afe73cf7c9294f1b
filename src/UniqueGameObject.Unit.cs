/*
 * Consumes the unique key when this unit dies, so later CanSpawn checks for that key fail.
 */
using UnityEngine;

[RequireComponent(typeof(GameUnit))]
public class UniqueGameUnit : UniqueGameObject
{
    void Start()
    {
        GetComponent<GameUnit>().deathEvent += ConsumeKey;
    }
}
