using UnityEngine;

/// <summary>
/// Always returns doesConditionPass, whatever the parameter.
/// </summary>
public class FixedCondition : Condition {
    public bool doesConditionPass = true;

    public override bool OnCheckCondition(object o) {
        return doesConditionPass;
    }
}
