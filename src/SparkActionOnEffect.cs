/*
 * Sparks actions when an Effect is applied or removed, chosen by sparkActionState. It listens to
 * the Effect's applied-state event and falls back to the Effect on this object.
 */
using UnityEngine;

public class SparkActionOnEffect : ActionSparker
{
    public Effect targetEffect;
    public EffectAppliedState sparkActionState;

    /// <summary>
    /// Selects which transition fires: Applied reacts to a true state and Removed to a false one.
    /// </summary>
    public enum EffectAppliedState
    {
        Applied,
        Removed
    }

    protected override void Start()
    {
        base.Start();
        if(targetEffect == null)
        {
            targetEffect = GetComponent<Effect>();
        }

        if(targetEffect != null)
        {
            targetEffect.appliedStateChangedEvent += OnEffectAppliedStateChange;
        }
        else
        {
            // Logged when no Effect is assigned or found. The sparker then never fires.
            Debug.LogError(name + " SparkActionOnEffectRemoved requires Effect reference.", this);
        }
    }

    /// <summary>
    /// The opposite transition is ignored. For example, with Applied chosen, a removal does
    /// nothing.
    /// </summary>
    void OnEffectAppliedStateChange(bool newState)
    {
        if(sparkActionState == EffectAppliedState.Applied)
        {
            if(newState == true)
            {
                SparkAction();
            }            
        }
        else if(sparkActionState == EffectAppliedState.Removed)
        {
            if(newState == false)
            {
                SparkAction();
            }      
        }
    }
}
