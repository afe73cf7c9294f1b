using System;
using UnityEngine;

/// <summary>
/// Sits beside an Animator and turns the animation events of its clips into C# events. A swing
/// clip calls StartDamagePeriod and EndDamagePeriod around the frames in which it can hit.
/// </summary>
public class AnimationEventCatcher : MonoBehaviour {
    /// <summary>
    /// True when the damage period starts, false when it ends.
    /// </summary>
    public event Action<bool> damagePeriodEvent;

    public void StartDamagePeriod() {
        if (damagePeriodEvent != null) {
            damagePeriodEvent(true);
        }
    }

    public void EndDamagePeriod() {
        if (damagePeriodEvent != null) {
            damagePeriodEvent(false);
        }
    }
}
