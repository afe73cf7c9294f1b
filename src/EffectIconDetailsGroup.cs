/*
 * Gathers the active effect-icon details and tells listeners whenever the set changes. Register
 * and Unregister both raise groupUpdatedEvent after each change, and readers get a fresh array
 * copy of the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EffectIconDetailsGroup : MonoBehaviour
{
    List<EffectIconDetails> _effectDetails = new List<EffectIconDetails>();

    public event Action groupUpdatedEvent;

    public void Register(EffectIconDetails effectIconDetails)
    {
        // Duplicates are not checked, so registering the same details twice lists them twice.
        _effectDetails.Add(effectIconDetails);

        if (groupUpdatedEvent != null)
        {
            groupUpdatedEvent();
        }
    }

    public void Unregister(EffectIconDetails effectIconDetails)
    {
        // Removes only the first matching entry, and the event still fires when nothing was
        // removed.
        _effectDetails.Remove(effectIconDetails);

        if (groupUpdatedEvent != null)
        {
            groupUpdatedEvent();
        }
    }

    public EffectIconDetails[] effectDetails
    {
        // ToArray makes a new array on every read, so callers cannot change the internal list.
        get { return _effectDetails.ToArray(); }
    }
}
