/*
 * Enables ConditionalSparker components while applied, either on this object only or including its
 * children, and disables the same set on removal.
 */
using UnityEngine;

public class EnableConditionalSparkersAffix : ItemAffix
{
    ConditionalSparker[] _sparkers;
    public bool getSparkersInChildren = true;

    public override void ApplyEffect()
    {
        if (getSparkersInChildren)
        {
            // Collected again on each apply, so sparkers added since the last apply are included;
            // RemoveEffect reuses this array, and ItemAffix only removes after an apply.
            _sparkers = GetComponentsInChildren<ConditionalSparker>();
        }
        else
        {
            _sparkers = GetComponents<ConditionalSparker>();
        }

        SetSparkerState(true);
    }

    public override void RemoveEffect()
    {
        SetSparkerState(false);
    }

    void SetSparkerState(bool newState)
    {
        foreach (ConditionalSparker sparker in _sparkers)
        {
            sparker.enabled = newState;
            print("setting sparker state to " + newState);
        }
    }
}
