using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

public enum islandGenerationStage
{
    None,
    TerrainRunning,
    TerrainOnly,
    NormalRunning,
    Complete
}
