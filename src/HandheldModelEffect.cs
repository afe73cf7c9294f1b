using UnityEngine;

/// <summary>
/// Base for effects that sit under a held item's model and act on its HandheldModel. It is applied
/// while the model is in the hand (the OnActivated and OnDeactivated broadcasts) and never on
/// anything without a HandheldModel.
/// </summary>
public abstract class HandheldModelEffect : Effect
{
    // fields

    protected HandheldModel _handheldModel;

    // functions

    public override void Apply()
    {
        // Found before base.Apply so OnApply in subclasses can use it.
        _handheldModel = this.GetComponentInAncestors<HandheldModel>();
        base.Apply();
    }

    public override bool CanApply(Transform target)
    {
        return base.CanApply(target) && target.GetComponentInAncestors<HandheldModel>();
    }

    void OnActivated()
    {
        if (transform.parent && CanApply(transform.parent))
        {
            Apply();
        }
    }

    void OnDeactivated()
    {
        UnApply();
    }
}
