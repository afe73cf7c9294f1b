/*
 * Makes a chosen tab current in a tab group.
 */
using UnityEngine;

public class SelectTabAction : MonoBehaviour, IAction {
    public TabGroup tabGroup;
    public TabUI tab;

    public void DoAction (object o) {
        if(this.AssertNotNull(tabGroup, tab))
        {
            tabGroup.currentTab = tab;
        }
    }

    void Awake()
    {
        // Checking in Awake reports missing references when the object loads, not on first use.
        this.AssertNotNull(tabGroup, tab);
    }
}
