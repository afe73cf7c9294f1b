/*
 * Generates loot and adds every item to the inventory, announcing each pickup, or reports that
 * nothing was found.
 */
using UnityEngine;

public class GiveLootAction:MonoBehaviour, IAction
{
    public Lootable lootable;
    /// <summary>
    /// This only turns off the on-screen messages, not the pickup sound.
    /// </summary>
    public bool showInfoText = true;

    #region IAction implementation

    public void DoAction(object o)
    {
        if (lootable == null)
        {
            lootable = GetComponent<Lootable>();
        }
        // The found lootable stays in the field, so later calls reuse it.
        if (lootable)
        {
            Item[] items = lootable.GenerateLootArray();
            if(items.Length > 0)
            {
                foreach(Item item in items)
                {
                    Inventory.instance.AddItem(item);
                    if (showInfoText)
                    {
                        GUIMaster.ShowInfoText(item.title + " collected");
                    }
                }
                // The sound plays once per call rather than once per item, and only when at least
                // one item was found.
                SoundMaster.PlayPickupSound();
            }
            else
            {
                if (showInfoText)
                {
                    GUIMaster.ShowInfoText("You found nothing of use");
                }
            }
        }
    }

    #endregion
}
