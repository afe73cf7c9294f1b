/*
 * A shown or hidden state for a UI panel, applied to its CanvasGroup alpha, interactable and
 * blocksRaycasts, and optionally to whether its LayoutElement is left out of layout. Show and Hide
 * apply the enabled toggles, call the OnShow or OnHide hook, run the action object and then raise
 * stateChangedEvent. The companion components react to that event.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class UIElement : MonoBehaviour
{
    public GameObject showActionsGO;
    public GameObject hideActionsGO;
    public bool toggleIgnoreLayout = false;
    /// <summary>
    /// Awake only copies this into the shown flag and does not touch the CanvasGroup settings.
    /// </summary>
    public bool initialState;

    private CanvasGroup _canvasGroup;
    private bool _shownState;
    private LayoutElement _layoutElement;

    public bool toggleAlpha = true;
    public bool toggleInteractable = true;
    public bool toggleBlocksRaycasts = true;

    public event Action<UIElement, bool> stateChangedEvent;

    public void Show()
    {
        // Returns early when already shown, so hooks, actions and listeners run only on real
        // changes.
        if (_shownState) return;

        _shownState = true;

        if (toggleAlpha) _canvasGroup.alpha = 1;
        if (toggleBlocksRaycasts) _canvasGroup.blocksRaycasts = true;
        if (toggleInteractable) _canvasGroup.interactable = true;
        // Setting ignoreLayout to false lets a shown panel take layout space again, and Hide sets
        // it back to true so the panel takes none.
        if (toggleIgnoreLayout && _layoutElement != null) _layoutElement.ignoreLayout = false;

        // The order is CanvasGroup changes, then the subclass hook, then the actions, and the
        // event last.
        OnShow();

        if (showActionsGO != null)
        {
            showActionsGO.RunActions();
        }

        if (stateChangedEvent != null)
        {
            stateChangedEvent(this, _shownState);
        }
    }

    public void Hide()
    {
        if (!_shownState) return;

        _shownState = false;

        if (toggleAlpha) _canvasGroup.alpha = 0;
        if (toggleBlocksRaycasts) _canvasGroup.blocksRaycasts = false;
        if (toggleInteractable) _canvasGroup.interactable = false;
        if (toggleIgnoreLayout && _layoutElement != null) _layoutElement.ignoreLayout = true;

        OnHide();

        if (hideActionsGO != null)
        {
            hideActionsGO.RunActions();
        }

        if (stateChangedEvent != null)
        {
            stateChangedEvent(this, _shownState);
        }
    }

    public void SetState(bool newState)
    {
        if (newState)
        {
            Show();
        }
        else
        {
            Hide();
        }
    }

    public void ToggleState()
    {
        if (_shownState)
        {
            Hide();
        }
        else
        {
            Show();
        }
    }

	protected virtual void Awake ()
    {
        // The shown flag starts from initialState, so Show or Hide can return early if the state
        // already matches.
        _shownState = initialState;

        _canvasGroup = GetComponent<CanvasGroup>();
        _layoutElement = GetComponent<LayoutElement>();

        if (_canvasGroup == null)
        {
            Debug.LogError("Failed to get canvas group on " + name, this);
        }
	}	

    protected virtual void Start()
    {

    }

    protected virtual void OnShow()
    {

    }

    protected virtual void OnHide()
    {

    }

    public bool shownState
    {
        get { return _shownState; }
    }

    
}
