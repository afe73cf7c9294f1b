/*
 * Applies the Effect components on this object, or on it and all its descendants when recursive is
 * set, at Start, on each OnEnable, or both. The delay, when above zero, defers the call through
 * Invoke. Each effect is applied only if CanApply passes against this object's transform.
 */
using UnityEngine;

public class EffectApplier : MonoBehaviour
{
    // variables

    // Recursively apply component's effects (including child objects)

    public bool recursive = false;
    // Delay on apply effects... obviously 
    public float delay = 0f;
    // If the effect applier will apply its effects on Start()... go figure...
    public bool onStart = true;
    // Same as onStart - duly noted
    public bool onEnable = false;

    // functions

    protected virtual void Start()
    {
        if (onStart)
        {
            if (delay > 0f)
            {
                // Invoke finds the method by its name string, so renaming ApplyEffects would break
                // the delayed path without a compile error.
                Invoke("ApplyEffects", delay);
            }
            else
            {
                ApplyEffects();
            }
        }
    }

    protected virtual void OnEnable()
    {
        if (onEnable)
        {
            if (delay > 0f)
            {
                // With both flags set, the effects are requested twice on first activation; Apply
                // does nothing for an effect that is already applied, so the second request
                // changes nothing.
                Invoke("ApplyEffects", delay);
            }
            else
            {
                ApplyEffects();
            }
        }
    }

    protected void ApplyEffects()
    {
        Effect[] effectScripts;
        if (recursive)
        {
            effectScripts = GetComponentsInChildren<Effect>();
        }
        else
        {
            effectScripts = GetComponents<Effect>();
        }
        foreach (Effect e in effectScripts)
        {
            if (e.CanApply(transform))
            {
                // Apply also checks the applied state itself, so an effect already applied is
                // never applied twice even if an override of CanApply ignores that state.
                e.Apply();
            }
        }
    }

    protected void UnApplyEffects()
    {
        Effect[] effectScripts;
        if (recursive)
        {
            effectScripts = GetComponentsInChildren<Effect>();
        }
        else
        {
            effectScripts = GetComponents<Effect>();
        }
        foreach (Effect e in effectScripts)
        {
            // UnApply does nothing for an effect that is not applied, so no check is needed before
            // the call.
            e.UnApply();
        }
    }

    protected virtual void OnDestroy()
    {
    }

}
