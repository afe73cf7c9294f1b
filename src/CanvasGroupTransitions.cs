/*
 * Shows or hides the object's CanvasGroup by setting alpha, interactable and blocksRaycasts
 * together, and subclasses can override OnShow and OnHide to change what Show and Hide do.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class CanvasGroupTransitions : MonoBehaviour
{
    private CanvasGroup _group;

    public void Show()
    {
        OnShow();
    }

    public void Hide()
    {
        OnHide();
    }

    protected virtual void OnShow()
    {
        SetCanvasGroupState(true);
    }

    protected virtual void OnHide()
    {
        SetCanvasGroupState(false);
    }

    protected void SetCanvasGroupState(bool newState)
    {
        _group.alpha = newState ? 1 : 0;
        _group.interactable = newState;
        _group.blocksRaycasts = newState;
    }

    /// <summary>
    /// Show and Hide depend on this running first, because SetCanvasGroupState uses the cached
    /// group.
    /// </summary>
    private void Awake()
    {
        _group = GetComponent<CanvasGroup>();
    }
}
