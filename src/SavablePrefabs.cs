/// <summary>
/// Prefab types saved by a PrefabSaver. The number of each is part of its save key, so add new
/// types at the end.
/// </summary>
public enum SavablePrefabs
{
    Campfire,
    Torch,
}
