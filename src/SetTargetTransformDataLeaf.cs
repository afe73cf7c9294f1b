using UnityEngine;
using BTree;

/// <summary>
/// Sets the "TargetTransform" data that Behaviors will read for interacting with the current target
/// </summary>
public class SetTargetTransformDataLeaf : Behavior 
{
    public string dataKey = "TargetTransform";
    public string aiTargetDataKey = "AITarget";

    private AITarget _aiTarget;

    protected override BTStatus BehaviorUpdate()
    {
        // Fails when the target reference is missing or when it holds no current target.
        if(_aiTarget && _aiTarget.hasTarget)
        {
            // Stores the target under the key that RelativeRadialPointDataLeaf reads by default.
            _data.objectData[dataKey] = _aiTarget.target;
            return BTStatus.Success;
        }

        return BTStatus.Failure;
    }

    protected override void OnIntialize()
    {
        // Data may be absent at initialize; _aiTarget then stays unset and every update fails.
        if(_data != null)
        {
            _aiTarget = _data.GetObjectData<AITarget>(aiTargetDataKey);
        }
    }
}
