using UnityEngine;

/// <summary>
/// Use for effects that should only be triggered on a Player transform, when an item is *activated*
/// *when the item is already in someones inventory* *Not* equipped 
/// </summary>
public abstract class ItemActivationEffect : DurationEffect 
{
    // functions

    public virtual void OnActivateItem()
    {
        // Goes through Apply, so activating again while applied does nothing.
        Apply();
    }

    public virtual void OnDeactivateItem()
    {
        // Remove destroys this GameObject, so the effect cannot be activated again afterwards.
        Remove();
    }

}
