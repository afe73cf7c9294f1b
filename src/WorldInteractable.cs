using System;
using UnityEngine;

/// <summary>
/// Makes an object interactable in the world. Interact and InteractUp raise the events and hand
/// the call on to every InteractionReceiver on this object.
/// </summary>
public class WorldInteractable : MonoBehaviour
{
    public event Action interactEvent;
    public event Action interactUpEvent;

    /// <summary>
    /// Called when the player presses interact on this object.
    /// </summary>
    public virtual void Interact()
    {
        if (interactEvent != null)
        {
            interactEvent();
        }

        foreach (InteractionReceiver receiver in GetComponents<InteractionReceiver>())
        {
            receiver.OnInteract();
        }
    }

    /// <summary>
    /// Called when the player releases interact after pressing it on this object.
    /// </summary>
    public virtual void InteractUp()
    {
        if (interactUpEvent != null)
        {
            interactUpEvent();
        }

        foreach (InteractionReceiver receiver in GetComponents<InteractionReceiver>())
        {
            receiver.OnInteractUp();
        }
    }
}
