/*
 * Exposes pointer enter and exit on a UI object as inspector-assignable events.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class UnityEventOnPointer : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    public ActionCall pointerEnterEvent;
    public ActionCall pointerExitEvent;

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Throws if the event field was never serialized or assigned, since it is invoked without
        // a null check.
        pointerEnterEvent.Invoke();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        pointerExitEvent.Invoke();
    }

    /// <summary>
    /// A concrete serializable subclass is declared so Unity can serialize the event and show it in
    /// the inspector.
    /// </summary>
    [Serializable]
    public class ActionCall : UnityEvent { }
}
