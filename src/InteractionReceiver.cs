using UnityEngine;

/// <summary>
/// Base for components that react to the WorldInteractable on the same object; it calls
/// OnInteract and OnInteractUp, so a receiver needs no subscription of its own.
/// </summary>
public abstract class InteractionReceiver : MonoBehaviour
{
    public virtual void OnInteract()
    {
    }

    public virtual void OnInteractUp()
    {
    }

    protected virtual void Start()
    {
    }
}
