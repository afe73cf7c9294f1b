/*
 * Sets the Animator's show or hide trigger whenever the UIElement changes state. Trigger names are
 * hashed once in Start, so changing showTrigger or hideTrigger after that has no effect.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(UIElement))]
public class UIElementTransition : MonoBehaviour {

    private Animator _animator;
    private int showID;
    private int hideID;

    public string showTrigger = "Show";
    public string hideTrigger = "Hide";

    void Start () {

        _animator = GetComponent<Animator>();
        showID = Animator.StringToHash(showTrigger);
        hideID = Animator.StringToHash(hideTrigger);

        UIElement element = GetComponent<UIElement>();
        element.stateChangedEvent += uiElement_stateChangedEvent;        
    }

    private void uiElement_stateChangedEvent(UIElement element, bool shownState)
    {
        // Nothing happens if the Animator lookup in Start returned nothing.
        if (_animator)
        {
            int id = shownState ? showID : hideID;

            _animator.SetTrigger(id);
        }
    }
}
