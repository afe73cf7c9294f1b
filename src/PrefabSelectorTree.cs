using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Selects a random prefab to instantiate. Uses conditional logic to tot up chance. Uses
/// traverse in the conditional logic. If more than one node returns true, picks a random
/// one based on the nodes weight, like the weighted object logic in Item extension.
/// </summary>
[RequireComponent(typeof(ConditionTree))]
public class PrefabSelectorTree : MonoBehaviour
{
    public bool positionBasedChoice;

    public GameObject SelectPrefab(object param)
    {
        // Nodes whose object has no PrefabSelectorTreeNode are dropped, so they never take part in
        // the weighted pick.
        List<PrefabSelectorTreeNode> nodes = GetComponent<ConditionTree>().Traverse(param)
                                                .Select(n => n.GetComponent<PrefabSelectorTreeNode>())
                                                .Where(m => m != null)
                                                .ToArray().ToList();

        WeightedSelector<PrefabSelectorTreeNode> selector = new WeightedSelector<PrefabSelectorTreeNode>();
        foreach (PrefabSelectorTreeNode node in nodes)
        {
            selector.Add(node, node.weight);
        }

        // The random value is scaled to the total weight; with no nodes the total is 0.
        float randomVal = SelectorRandomValue(selector.GetTotalWeight(), param);
        PrefabSelectorTreeNode selectedNode = selector.Select(randomVal);
        // A null selection, such as from an empty node list, returns null for callers to handle.
        if (selectedNode != null)
        {
            return selectedNode.prefab;
        }
        return null;
    }

    protected virtual float SelectorRandomValue(float max, object param)
    {
        // A position-based choice makes the same object position always give the same pick across
        // loads.
        if (positionBasedChoice) // We want the object position to affect selection
        {
            GameObject go = param as GameObject;
            if (go != null)
            {
                Vector3 pos = go.transform.GetVirtualPosition();
                return RandomLibrary.NormalizedRand(pos.x, pos.z) * max;
            }
        }

        // Falls back to Unity's random whenever param is not a GameObject.
        return Random.value * max;
    }
}
