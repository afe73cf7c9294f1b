/*
 * Keeps the item's Effect components applied to the player while the item is active and its
 * conditions hold. Start hooks the item's activation event and syncs to the current state.
 * Activation enables this object's ConditionalSparker components and, if checkOnActivate is set,
 * runs a condition check; the met hook transfers copies of the effects to the player. Deactivation
 * disables the sparkers and, if removeOnUnequip is set, strips the copies, and removeOnFail also
 * strips them when the conditions fail.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Item))]
public class ApplyEffectsWhileEquipped : Conditional
{
    public bool removeOnFail;
    public bool checkOnActivate = true;
    public bool removeOnUnequip = true;

    List<Effect> addedEffects = new List<Effect>();
    Transform _target;
    Effect[] _effects;
    Item _item;

    /// <summary>
    /// Returns whether the conditions hold for the player's transform.
    /// </summary>
    public bool ApplyEffects()
    {
        if (CheckConditions(Player.instance.transform))
        {
            return true;
        }

        return false;
    }

    public void RemoveEffects()
    {
        RemoveTransferredEffects();
    }

    protected override void Start()
    {
        base.Start();

        _target = Player.instance.transform;
        // Gathered once at Start, so Effect components added later are never transferred.
        _effects = GetComponentsInChildren<Effect>();
        _item = GetComponent<Item>();
        _item.activationStateChangedEvent += OnItemActivationStateChanged;

        // Called once by hand so that an item already active at Start gets its sparkers and check
        // without waiting for a state change.
        OnItemActivationStateChanged(_item.isActive, _item);
    }

    void OnItemActivationStateChanged(bool newState, Item item)
    {
        if (newState)
        {
            SetSparkerEnabled(true);

            if (checkOnActivate)
            {
                CheckConditions();
            }
        }
        else
        {
            SetSparkerEnabled(false);

            if (removeOnUnequip)
            {
                RemoveTransferredEffects();
            }
        }
    }

    protected override void ConditionsMet()
    {
        TransferEffects();
    }

    protected override void ConditionsNotMet()
    {
        if (removeOnFail)
        {
            RemoveEffects();
        }
    }

    /// <summary>
    /// Adds no conditions of its own, so the outcome rests on the base's conditions alone.
    /// </summary>
    protected override bool CheckInternalConditions(object o)
    {
        return true;
    }

    protected void TransferEffects()
    {
        foreach (Effect effect in _effects)
        {
            Effect newEffect = effect.Transfer(_target);

            if (newEffect)
            {
                addedEffects.Add(newEffect);
            }
        }
    }

    protected void RemoveTransferredEffects()
    {
        if (addedEffects.Count > 0)
        {
            Effect[] clone = addedEffects.ToArray();

            foreach (Effect effect in clone)
            {
                if (effect)
                {
                    effect.Remove();
                }
            }

            addedEffects.Clear();
        }
    }

    void SetSparkerEnabled(bool newState)
    {
        ConditionalSparker[] sparkers = GetComponents<ConditionalSparker>();

        foreach (ConditionalSparker sparker in sparkers)
        {
            sparker.enabled = newState;
        }
    }
}
