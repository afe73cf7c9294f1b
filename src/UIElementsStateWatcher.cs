/*
 * Watches a set of UIElements and reports when they switch between all hidden and at least one
 * shown. Every state change rechecks all elements. allElementsClosedEvent and the
 * OnAllClosedStateChanged hook fire only when that combined result flips.
 */
using UnityEngine;
using System;

public class UIElementsStateWatcher : MonoBehaviour {

    public UIElement[] elements;

    public event Action<bool> allElementsClosedEvent;

    private bool _allClosed = true;

    void Start()
    {
        foreach (var element in elements)
        {
            element.stateChangedEvent += OnUIStateChanged;
        }

        // Syncs the cached result with the real states at start. No event is raised for this first
        // check.
        _allClosed = AreAllLockingElementsClosed();
    }

    private void OnUIStateChanged(UIElement element, bool newState)
    {
        bool allClosed = AreAllLockingElementsClosed();

        if (_allClosed != allClosed)
        {
            _allClosed = allClosed;

            if (allElementsClosedEvent != null)
            {
                allElementsClosedEvent(_allClosed);
            }

            OnAllClosedStateChanged(_allClosed);
        }
    }

    private bool AreAllLockingElementsClosed()
    {
        foreach (var element in elements)
        {
            if (element.shownState)
            {
                return false;
            }
        }

        return true;
    }

    protected virtual void OnAllClosedStateChanged(bool newState)
    {
    }
}
