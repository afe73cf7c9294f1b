using UnityEngine;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// Base of the windows that show the details of one object. Show hands the object to OnShow; the
/// window closing by any path, its UIElement hidden from elsewhere included, ends in OnHide.
/// </summary>
[RequireComponent(typeof(UIElement))]
public class InspectionWindow : MonoBehaviour
{
    [Tooltip("Selected when the window is shown, and by SelectDefault")]
    public GameObject defaultSelection;

    public event Action<InspectionWindow, bool> stateChangedEvent;

    private UIElement _uiElement;
    private bool _shown;

    public void Show()
    {
        Show(null);
    }

    /// <summary>
    /// Showing a window that is already open hands it the new data without closing it first.
    /// </summary>
    public void Show(object data)
    {
        _shown = true;
        _uiElement.Show();

        OnShow(data);

        // OnShow may have closed the window again, e.g. for data it cannot show.
        if (_shown)
        {
            SelectDefault();

            if (stateChangedEvent != null)
            {
                stateChangedEvent(this, true);
            }
        }
    }

    public void Hide()
    {
        _uiElement.Hide();
    }

    public void SelectDefault()
    {
        if (defaultSelection != null && EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(defaultSelection);
        }
    }

    protected virtual void Awake()
    {
        _uiElement = GetComponent<UIElement>();
        _uiElement.stateChangedEvent += OnUIElementStateChanged;
    }

    protected virtual void Start()
    {
    }

    protected virtual void OnShow(object data)
    {
    }

    protected virtual void OnHide()
    {
    }

    private void OnUIElementStateChanged(UIElement element, bool newState)
    {
        if (!newState && _shown)
        {
            _shown = false;
            OnHide();

            if (stateChangedEvent != null)
            {
                stateChangedEvent(this, false);
            }
        }
    }
}
