/*
 * Copies the island-generation speed settings from the game options into the performance manager
 * at start and again on every options update.
 */
using UnityEngine;

public class ApplyPerformanceMasterOptions : MonoBehaviour 
{
    void Start()
    {
        // Subscribing and then applying once at once means both the current values and any later
        // changes take effect.
        GameOptionsMaster.instance.onOptionsUpdated += ApplyOptions;
        ApplyOptions();
    }

    void ApplyOptions()
    {
        PerformanceMaster.instance.targetFPS = GameOptionsMaster.instance.targetIslandGenFPS;
        // The option is scaled by 7000, so a minimum speed of 2 gives 14000 operations per frame.
        PerformanceMaster.instance.minOperationsPerFrame = GameOptionsMaster.instance.minIslandGenSpeed*7000;
    }

    void OnDestroy () {
        // The options instance may already be gone during shutdown, so the handler is removed only
        // while it still exists.
        if (GameOptionsMaster.instance != null) {
            GameOptionsMaster.instance.onOptionsUpdated -= ApplyOptions;
        }
    }
}
