/*
 * Slot that turns input into two events carrying its icon. Submit and left click raise the primary
 * interaction; right click and OnInteract raise the secondary one.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class SlotUI : ItemIconUI, ISubmitHandler, IPointerClickHandler, IInteractHandler
{
	public event Action<IIcon> primaryInteractionEvent;
	public event Action<IIcon> secondaryInteractionEvent;

    public virtual void OnSubmit(BaseEventData eventData)
    {
        OnPrimaryInteraction();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Middle and other mouse buttons raise nothing.
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            OnSecondaryInteraction();
        }
        else if (eventData.button == PointerEventData.InputButton.Left)
        {
            OnPrimaryInteraction();
        }
    }

    public void OnInteract(InteractEventData data)
    {
        OnSecondaryInteraction();
    }

    protected virtual void OnPrimaryInteraction()
    {
        // An empty slot raises neither event, so listeners always receive a non-null icon.
        if (_icon != null && primaryInteractionEvent != null)
        {
            primaryInteractionEvent(_icon);
        }
    }

    protected virtual void OnSecondaryInteraction()
    {
        if (_icon != null && secondaryInteractionEvent != null)
        {
            secondaryInteractionEvent(_icon);
        }
    }
}
