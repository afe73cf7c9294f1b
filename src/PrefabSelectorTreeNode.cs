using UnityEngine;

/// <summary>
/// Weighted prefab.
/// </summary>
public class PrefabSelectorTreeNode : WeightedObject
{
    /// <summary>
    /// Prefab returned when this node wins the weighted pick.
    /// </summary>
    public GameObject prefab;
}
