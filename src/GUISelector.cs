/*
 * Shows one of its tab objects at a time and hides the rest, and keeps a label in step from the
 * parallel labels array. The tab moves by relative offsets, coming from the left/right buttons or
 * from SelectTab. _tabIndex is the single shared position. Every move goes through ChangeTab,
 * which wraps or refuses at the ends and then raises changeTabEvent with the new tab.
 */
using UnityEngine;
using System;

public class GUISelector : GUIObject {
    public GUIObject[] tabs;
    public string[] labels;
    public GUIObject labelGUI;
    public bool loopTabs = false;
    public GUIButton leftButton;
    public GUIButton rightButton;
    int _tabIndex = 0;
    public event Action<GUIObject> changeTabEvent;

    public void TabLeft() {
        ChangeTab(-1);
    }

    public void TabRight() {
        ChangeTab(1);
    }

    public void SelectTab(GUIObject tab) {
        for (int x = 0; x < tabs.Length; x++) {
            if (tabs[x] == tab) {
                // Converts the absolute index into an offset from the current tab so that
                // ChangeTab's logic applies; a tab that is not in the array is ignored.
                int offset = x - _tabIndex;
                ChangeTab(offset);
                return;
            }
        }
    }

    void ChangeTab(int offset) {
        if (tabs == null || tabs.Length == 0) {
            return;
        }
        int nextIndex = _tabIndex + offset;
        // Without looping, stepping past either end does nothing. With looping, overflow wraps to
        // the first tab and underflow to the last, so with 3 tabs an offset of +1 from index 2
        // gives 0.
        if (nextIndex >= tabs.Length) {
            if (loopTabs) {
                nextIndex = 0;
            } else {
                return;
            }
        } else if (nextIndex < 0) {
            if (loopTabs) {
                nextIndex = tabs.Length - 1;
            } else {
                return;
            }
        }
        for (int x = 0; x < tabs.Length; x++) {
            if (x == nextIndex) {
                tabs[x].Show();
            } else {
                tabs[x].Hide();
            }
        }
        // The label, index and event are updated only after visibility changes, so handlers see
        // the new tab already shown.
        SetLabel(nextIndex);
        _tabIndex = nextIndex;
        if (changeTabEvent != null) {
            changeTabEvent(tabs[nextIndex]);
        }
    }

    void SetLabel(int index) {
        // A missing labelGUI or a labels array too short for the index leaves the label unchanged.
        if (labelGUI && labels != null && labels.Length > index) {
            labelGUI.text.text = labels[index];
        }
    }

    protected override void OnAwake() {
        if (leftButton) {
            // The buttons are wired through their observers here and unhooked again in
            // OnTerminate.
            leftButton.onPressedObserver.Register(TabLeft);
        }
        if (rightButton) {
            rightButton.onPressedObserver.Register(TabRight);
        }
        // The starting state is the first tab, matching _tabIndex beginning at 0.
        if (tabs.Length > 0) {
            tabs[0].Show();
            for (int x = 1; x < tabs.Length; x++) {
                tabs[x].Hide();
            }
        }
        SetLabel(0);
    }

    protected override void OnTerminate() {
        if (leftButton) {
            leftButton.onPressedObserver.Unregister(TabLeft);
        }
        if (rightButton) {
            rightButton.onPressedObserver.Unregister(TabRight);
        }
    }

    public GUIObject currentTabGUI {
        get {
            if (tabs != null)
                return tabs[_tabIndex];
            return null;
        }
    }

    public int tabCount {
        get { return tabs.Length; }
    }
}
