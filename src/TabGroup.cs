/*
 * Keeps one TabUI selected among tabs and steps through them. The currentTab setter selects the
 * new tab and deselects the others. Each tab's selectedStateChangedEvent feeds back into that
 * setter, so selecting a tab directly also updates the group. NextTab and PreviousTab wrap around
 * at the ends and skip tabs whose UIElement is hidden.
 */
using UnityEngine;
using System.Linq;

public class TabGroup : MonoBehaviour
{
    public TabUI[] tabs;

    private TabUI _currentTab;

    public TabUI currentTab
    {
        get { return _currentTab; }
        set
        {
            // Null clears the current tab without deselecting any tab.
            if (value == null)
            {
                _currentTab = value;
                return;
            }
            if (!tabs.Contains(value)) return;
            // Tabs outside the array and a repeat of the current tab are ignored.
            if (_currentTab == value) return;

            // The tab is stored before it is selected, so when its selection event calls back into
            // this setter, the equality check above returns early.
            _currentTab = value;
            _currentTab.selected = true;

            foreach (var tab in tabs)
            {
                if (tab != _currentTab)
                {
                    tab.selected = false;
                }
            }
        }
    }

    public void NextTab()
    {
        MoveTab(1);
    }

    public void PreviousTab()
    {
        MoveTab(-1);
    }

    protected virtual void Start()
    {
        // An empty Inspector array falls back to the TabUI components on the children.
        if (tabs.Length == 0)
        {
            tabs = GetComponentsInChildren<TabUI>();
        }

        foreach (var tab in tabs)
        {
            tab.selectedStateChangedEvent += OnTabSelected;
        }

        if (tabs.Length > 0)
        {
            // The first tab starts selected.
            currentTab = tabs[0];
        }
    }

    private void OnTabSelected(TabUI tab, bool selectedVal)
    {
        if (selectedVal) currentTab = tab;
    }

    private void OnNextTabInput(InputData data)
    {
        MoveTab(1);
    }

    private void OnPrevTabInput(InputData data)
    {
        MoveTab(-1);
    }

    private void MoveTab(int moveDirection)
    {
        if (currentTab == null)
        {
            SelectTabByIndex(0);
        }
        else
        {
            var index = GetTabIndex(currentTab);
            SelectTabByIndex(index + moveDirection);

            //check to see if coming or going is locked
            if (currentTab != null)
            {
                // A tab whose UIElement is hidden is skipped by moving again in the same
                // direction.
                UIElement element = currentTab.GetComponent<UIElement>();
                if (element && element.shownState == false)
                {
                    MoveTab(moveDirection);
                }
            }
        }
    }

    private int GetTabIndex(TabUI tab)
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            if (tabs[i] == tab) return i;
        }
        return -1;
    }

    private void SelectTabByIndex(int tabIndex)
    {
        if (tabs.Length == 0) return;
        // Wraps around. With three tabs, index 3 becomes 0 and -1 becomes 2.
        if (tabIndex >= tabs.Length)
        {
            tabIndex = 0;
        }
        else if (tabIndex < 0)
        {
            tabIndex = tabs.Length - 1;
        }
        currentTab = tabs[tabIndex];
    }
}
