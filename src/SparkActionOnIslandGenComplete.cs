/*
 * Sparks with no data once the island placement singleton reports that all islands have spawned.
 */
using UnityEngine;

public class SparkActionOnIslandGenComplete : ActionSparker
{
    protected override void Start()
    {
        base.Start();
        IslandPlacement.instance.allIslandsSpawnedEvent += HandleallIslandsSpawnedEvent;
    }

    void HandleallIslandsSpawnedEvent()
    {
        SparkAction();
    }
}
