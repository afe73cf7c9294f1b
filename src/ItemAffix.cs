/*
 * Base for effects an item grants while it is active. OnActivateItem and OnDeactivateItem call the
 * ApplyEffect and RemoveEffect overrides, and the applied flag keeps them paired so each apply is
 * matched by a single removal.
 */
using UnityEngine;

public abstract class ItemAffix : MonoBehaviour, IDescription
{
    public bool onActivate = true;

    bool _applied;

    public bool applied
    {
        get
        {
            return _applied;
        }
    }

    public void OnActivateItem()
    {
        if (enabled && onActivate && !applied)
        {
            ApplyEffect();
            _applied = true;
        }
    }

    public void OnDeactivateItem()
    {
        // If the component was disabled or onActivate was cleared after applying, removal is
        // skipped and applied stays true.
        if (enabled && onActivate && applied)
        {
            RemoveEffect();
            _applied = false;
        }
    }

    public virtual void ApplyEffect() { }

    public virtual void RemoveEffect() { }

    public virtual void ApplyPermanent() { }

    protected virtual void Start() { }

    public virtual string description
    {
        get { return string.Empty; }
    }

    Transform IDescription.transform
    {
        get { return transform; }
    }
}
