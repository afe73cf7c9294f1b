/*
 * Given an IslandSearchConditionParam, passes when any IslandGenPossibleNode in the generator
 * prefab carries nodeTag and would run at the world position of the param's grid cell. Inactive
 * nodes are included in the search.
 */
using UnityEngine;

public class IslandGenPossibleNodeSpawnedCondition : Condition {

    public string nodeTag;

    public override bool OnCheckCondition(object o)
    {
        IslandSearchConditionParam param = o as IslandSearchConditionParam;
        // Any other parameter type fails.
        if (param == null) return false;

        IslandGenPossibleNode[] nodes = param.generatorPrefab.GetComponentsInChildren<IslandGenPossibleNode>(true);

        foreach (IslandGenPossibleNode node in nodes)
        {
            if (node.tags.Contains(nodeTag))
            {
                // Computed again for each matching node, though every node uses the same cell.
                Vector3 pos = IslandPlacement.instance.GridToWorld(param.gridPos);
                if (node.WouldRunAtVirtualPos(pos))
                {
                    return true;
                }
            }
        }

        return false;
    }
}
