using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class Effect : Conditional, IDescription
{
    // properties

    public List<string> tags;
    public string defaultDescription = String.Empty;
    /// <summary>
    /// Used by copy transfers to ensure tracking that an object should only transfer once
    /// </summary>
    public event Action copyTransferredEvent;
    public Action transferredEvent;

    /// <summary>
    /// Event that's triggered whn the effect is applied or removed 
    /// </summary>
    public event Action<bool> appliedStateChangedEvent;

    /**
     * Components on this gameObject that implement IAction will have their
     * DoAction(Transform target) method called if this property is set to true
     * when the effect is Applied.
    **/
    public bool runActionsOnApply;
    /**
     * GameObject that will have it's actions run when this effect is
     * Applied. Use this to get actions to run on something while not tying
     * them to this effect directly. Use for example if you want an effect
     * turn on an object and for that object to also play it's onQuestActivated
     * actions
    **/
    public GameObject applyActionsGO;
    /**
     * GameObject that will have it's actions run when this effect is
     * Removed. Use this to get actions to run on something while not tying
     * them to this effect directly. Use for example if you want an effect
     * turn on an object and for that object to also play it's onQuestCompleted
     * actions
    **/
    public GameObject removeActionsGO;

    // fields

    private bool _isApplied = false;

    // functions

    /// <summary>
    /// Applies the effects on this effect script, runs OnApply if the effect is not already applied
    /// </summary>
    public virtual void Apply()
    {
        // The isApplied guard keeps OnApply, actions and modifiers from running twice on the same
        // instance; CanApply checks the same flag.
        if (!isApplied)
        {
            OnApply();
            if (runActionsOnApply)
            {
                // DoAction gets a null target, so any IAction reached this way has to cope without
                // one.
                IAction[] actions = gameObject.GetInterfaces<IAction>();
                foreach (IAction action in actions)
                {
                    action.DoAction(null);
                }
            }
            if (applyActionsGO)
                applyActionsGO.RunActions();
            // modify the effect if needed
            EffectModifier[] modifiers = transform.GetComponentsInOnlyImmediateChildren<EffectModifier>();
            foreach (EffectModifier emod in modifiers)
            {
                emod.ModifyEffect(this);
            }
            // Set last, so appliedStateChangedEvent fires only after OnApply, actions and
            // modifiers have all run.
            isApplied = true;
        }
    }


    /// <summary>
    /// Used to revert changes made, happens before the object is destroyed
    /// </summary>
    public virtual void UnApply()
    {
        if (isApplied)
        {
            // On removal the remove actions run before OnRemove, which is the reverse of Apply's
            // order.
            if (removeActionsGO)
                removeActionsGO.RunActions();
            OnRemove();
            isApplied = false;
        }
    }

    /// <summary>
    /// Checks if this effect is able to be applied to an object
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public virtual bool CanApply(Transform target)
    {
        // A missing or destroyed target and an effect that is already applied both fail here
        // before any condition is checked.
        if (isApplied == false && target)
        {
            return CheckConditions(target);
        }
        return false;
    }

    /// <summary>
    /// Removes this effect, destroys this gameObject
    /// </summary>
    public void Remove()
    {
        // Reverts first so the owner's stats are restored even if destruction is delayed until the
        // end of the frame.
        if (isApplied)
        {
            UnApply();
        }
        if (gameObject)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Transfers this effect, applying the effect on the target, and returns the cloned effect on the target
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public virtual Effect Transfer(Transform target)
    {
        if (CanApply(target))
        {
            // The clone is created first and applied on the target side; this instance stays as it
            // is and is never applied here.
            Effect cloneEffect = TransferWithoutApply(target);
            cloneEffect.Apply();
            return cloneEffect;
        }
        return null;
    }

    /// <summary>
    /// Creates a clone and does NOT apply the effect
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public virtual Effect TransferWithoutApply(Transform target)
    {
        Effect cloneEffect = CopyAndMove(target);
        if (cloneEffect)
        {
            cloneEffect.OnTransferred();
            // copyTransferredEvent fires on the source, while transferredEvent fires on the clone,
            // which also runs OnTransferred directly before it.
            if (copyTransferredEvent != null)
            {
                copyTransferredEvent();
            }
            if (cloneEffect.transferredEvent != null)
            {
                cloneEffect.transferredEvent();
            }
            return cloneEffect;
        }
        return null;
    }

    public static Effect[] Transfer(Transform from, Transform to)
    {
        // This searches the whole hierarchy, including effects on 'from' itself, which the check
        // below then skips.
        Effect[] effects = from.GetComponentsInChildren<Effect>();
        foreach (Effect ef in effects)
        {
            // only transferONE of the effects, make sure we are dealing with a child, since the object's
            // parent will be the 'from', and tranfer events fire if we tranfer the same effect more than once
            if (ef.transform != from)
            {
                ef.Transfer(to);
            }
        }
        // Returns the source effects, not the clones that were created.
        return effects;
    }

    /// <summary>
    /// Returns an array of the effects that transferred
    /// NOTE: the array may be null entry'd if the effects were not able to be applied to the target
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns>An array of the effects that transferred</returns>
    public static T[] TransferChildEffects<T>(Transform from, Transform to) where T : Effect
    {
        T[] effects = from.GetComponentsInImmediateChildren<T>();
        List<T> tempEffects = new List<T>();
        foreach (T ef in effects)
        {
            // only transfer ONE of the effects, make sure we are dealing with a child, since the object's
            // parent will be the 'from', and tranfer events fire if we tranfer the same effect more than once

            // NOTE: generates garbage items if not able to transfer the effect
            if (ef.transform != from)
            {
                // A failed Transfer adds null, so the returned array has as many entries as
                // children that are not 'from', some of which may be null.
                tempEffects.Add(ef.Transfer(to) as T);
            }
        }
        return tempEffects.ToArray();
    }

    public static T[] TransferChildEffectsWithoutApply<T>(Transform from, Transform to) where T : Effect
    {
        T[] effects = from.GetComponentsInImmediateChildren<T>();
        List<T> tempEffects = new List<T>();
        foreach (T ef in effects)
        {
            // only transfer ONE of the effects, make sure we are dealing with a child, since the object's
            // parent will be the 'from', and tranfer events fire if we tranfer the same effect more than once

            // NOTE: generates garbage items if not able to transfer the effect
            if (ef.transform != from)
            {
                tempEffects.Add(ef.TransferWithoutApply(to) as T);
            }
        }
        return tempEffects.ToArray();
    }

    public static Effect[] TransferChildEffects(Transform from, Transform to)
    {
        return TransferChildEffects<Effect>(from, to);
    }

    /// <summary>
    /// Removes the effects on the 'from' transform, reverting applied ones and destroying them
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="from"></param>
    public static void RemoveChildEffects<T>(Transform from) where T : Effect
    {
        // Only immediate children are removed; effects on 'from' itself or further down stay where
        // they are.
        T[] e = from.GetComponentsInImmediateChildren<T>();
        foreach (T effect in e)
        {
            if (effect)
            {
                effect.Remove();
            }
        }
    }

    public static void RemoveChildEffects(Transform from)
    {
        RemoveChildEffects<Effect>(from);
    }

    public static void ApplyEffectsOnTransform(Transform t)
    {
        Effect[] effects = t.GetComponents<Effect>();
        foreach (Effect e in effects)
        {
            if (e.CanApply(t))
            {
                e.Apply();
            }
        }
    }

    public static Effect[] GetChildEffects(Transform t)
    {
        return t.GetComponentsInImmediateChildren<Effect>();
    }

    public static Effect[] GetChildEffectsWithTag(Transform t, string effectTag)
    {
        Effect[] effects = GetChildEffects(t);
        List<Effect> correctEffects = new List<Effect>();
        foreach (Effect e in effects)
        {
            // A null tags list throws here, so every effect searched needs a tags list set.
            if (e.tags.Contains(effectTag))
            {
                correctEffects.Add(e);
            }
        }
        return correctEffects.ToArray();
    }

    public static Effect GetChildEffectWithTag(Transform t, string effectTag)
    {
        Effect[] effects = GetChildEffects(t);
        foreach (Effect e in effects)
        {
            if (e.tags.Contains(effectTag))
            {
                return e;
            }
        }
        return null;
    }

    protected override void Start()
    {
        base.Start();
        // Runs only after Start, so a clone's Start subscribes OnTransferred after
        // TransferWithoutApply has already called it directly.
        transferredEvent += OnTransferred;
        // NOTE: do Not automatically transfer... choose handlers to handle this in their own
        // objects... objects like buffs will be applied via Transfer() calls, others may be handled
        // commonly via persistent effect handlers
    }

    protected override void OnDestroy()
    {
        // Destroying an applied effect still reverts it, so Destroy without Remove leaves no
        // leftover changes.
        if (isApplied)
        {
            UnApply();
        }
    }

    /// <summary>
    /// Called when this component is about to be Applied. Only happens once!!
    /// Use for one time events.
    /// </summary>
    protected virtual void OnApply()
    {
    }

    /// <summary>
    /// Called when a component is about to be Removed. Only happens once!!
    /// Use for one time events.
    /// </summary>
    protected virtual void OnRemove()
    {
    }

    /// <summary>
    /// Copies and moves this effect to the target, also parents this effect to the target
    /// Note: this does not apply it
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    protected Effect CopyAndMove(Transform target)
    {
        // The clone copies the whole GameObject, including child modifiers and serialized fields,
        // but not subscribers added at runtime.
        GameObject cloneEffectGO = (GameObject)Instantiate(gameObject);
        // Forced active so the clone's Start and Awake run even when the source template is
        // inactive.
        cloneEffectGO.SetActive(true);
        cloneEffectGO.transform.parent = target;
        cloneEffectGO.transform.localPosition = Vector3.zero;
        cloneEffectGO.transform.localRotation = Quaternion.identity;
        return cloneEffectGO.GetComponent<Effect>();
    }

    /// <summary>
    /// this only gets called on the transferred effect, this being a "hook" to know that the effect was
    /// transferred
    /// </summary>
    public virtual void OnTransferred()
    {
    }

    public virtual string description
    {
        get
        {
            // An empty default description gives an empty string, so subclasses can append to it
            // without adding a stray header.
            if (defaultDescription != String.Empty)
            {
                return "\nEffect: " + defaultDescription;
            }
            return String.Empty;
        }
    }

    public bool isApplied
    {
        get { return _isApplied; }
        private set
        {
            _isApplied = value;
            if (appliedStateChangedEvent != null)
            {
                appliedStateChangedEvent(_isApplied);
            }
        }
    }

    Transform IDescription.transform
    {
        get { return transform; }
    }

}
