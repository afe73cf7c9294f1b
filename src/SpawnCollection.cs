using UnityEngine;

/// <summary>
/// Returns game objects to spawn in the world. Things like a dock can key off of these to determine where to spawn.
/// </summary>
public class SpawnCollection : MonoBehaviour
{
    public GameObject[] prefabs;
    /// <summary>
    /// How likely the spawning of these prefabs determines this game object will also spawn.
    /// </summary>
    public float chanceWeight = 1;
}

[System.Serializable]
public class SpawnItem
{
    private GameObject prefab;
}
