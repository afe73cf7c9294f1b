/*
 * Cycles an index through the values array on each left-click release, calling the OnIndexChange
 * hook for subclasses and then raising indexChangeEvent.
 */
using System;
using UnityEngine;

public abstract class GUIToggle : GUIObject {
    public string[] values;
    protected int _currentIndex;

    public int currentIndex {
        get { return _currentIndex; }
    }

    public int Next() {
        int nextIndex = _currentIndex + 1;
        // Wraps to 0 after the last value. With one value or none the index stays 0, so no change
        // is reported and no event fires.
        if (nextIndex >= values.Length) {
            nextIndex = 0;
        }
        if (nextIndex != _currentIndex) {
            _currentIndex = nextIndex;
            OnIndexChange();
            if (indexChangeEvent != null) {
                indexChangeEvent(currentIndex);
            }
        }
        return _currentIndex;
    }
    
    protected override void OnStart() {
        base.OnStart();
    }

    protected virtual void OnIndexChange() {
        
    }

    protected override void OnLeftMouseUpOverGUI() {
        Next();
    }

    public event Action<int> indexChangeEvent;
}
