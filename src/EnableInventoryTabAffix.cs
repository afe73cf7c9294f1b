/*
 * While applied, switches on the inventory tab registered under tabKey through its UIElement, and
 * switches it off on removal.
 */
using UnityEngine;

public class EnableInventoryTabAffix : ItemAffix
{
    public string tabKey;

    public override void ApplyEffect()
    {
        SetTabState(true);
    }

    public override void RemoveEffect()
    {
        SetTabState(false);
    }

    void SetTabState(bool newState)
    {
        GameObject tab;

        // A missing key logs an error, while a tab without a UIElement is skipped silently.
        if (InventoryUI.instance.tabDictionary.gameObjects.TryGetValue(tabKey, out tab))
        {
            UIElement element = tab.GetComponent<UIElement>();

            if (element != null)
            {
                element.SetState(newState);
            }
        }
        else
        {
            Debug.LogError(name + " did not find a tab game object with the given key", this);
        }
    }
}
