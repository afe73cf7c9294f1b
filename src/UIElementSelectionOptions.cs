/*
 * Manages the EventSystem selection and other panels' interactability around a UIElement's show
 * and hide. On show, it stores the current selection, turns off interactable on each listed group
 * that had it on, and selects defaultSelection. On hide, it restores the stored selection and
 * turns interactable back on only for the groups it switched off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

[RequireComponent(typeof(UIElement))]
public class UIElementSelectionOptions : MonoBehaviour
{
    public GameObject defaultSelection;
    public CanvasGroup[] disableInteractionWhileShown;

    private GameObject _previousSelection;
    /// <summary>
    /// Records only the groups this component disabled, so a group that was already
    /// non-interactable stays that way after hiding.
    /// </summary>
    private List<CanvasGroup> _disabledElements = new List<CanvasGroup>();

    [UnityEngine.Tooltip("When the element is hidden, returns selection to whatever was selected previously")]
    public bool rememberPreviousSelection = true;
	// Use this for initialization
	void Start () {

        UIElement element = GetComponent<UIElement>();
        element.stateChangedEvent += element_stateChangedEvent;
	}

    private void element_stateChangedEvent(UIElement element, bool newState)
    {
        if (newState)
        {
            //grab the previous selection
            if (rememberPreviousSelection)
            {
                // Captured before defaultSelection is applied below, so the stored value is what
                // was selected outside this element.
                _previousSelection = EventSystem.current.currentSelectedGameObject;
            }
            //disable all selected elements
            foreach (var group in disableInteractionWhileShown)
            {
                if (group.interactable)
                {
                    group.interactable = false;
                    _disabledElements.Add(group);
                }
            }                      

            if(defaultSelection != null)
            {
                EventSystem.current.SetSelectedGameObject(defaultSelection);
            }
        }
        else
        {
            if(rememberPreviousSelection && _previousSelection != null)
            {
                EventSystem.current.SetSelectedGameObject(_previousSelection);
            }
            //enable all disabled elements
            foreach (var group in _disabledElements)
            {
                group.interactable = true;
            }
            // Cleared so that the next show starts a fresh record.
            _disabledElements.Clear();
        }
    }
}
