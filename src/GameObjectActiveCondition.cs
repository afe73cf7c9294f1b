/*
 * Passes when targetGO exists and is active in the hierarchy. Because not inverts the result, a
 * missing target passes when not is set.
 */
using UnityEngine;

public class GameObjectActiveCondition : Condition
{
    public GameObject targetGO;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        return (targetGO && targetGO.activeInHierarchy) ^ not;
    }
}
