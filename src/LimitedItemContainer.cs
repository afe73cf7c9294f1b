using UnityEngine;

/// <summary>
/// Container holding at most maxCount entries. A stackable item whose id is already present is
/// still accepted when full.
/// </summary>
public class LimitedItemContainer : ItemContainerSavable
{
    public int maxCount = 20;
    
    protected override bool CheckInternalConditions(object o)
    {
        //Do the default checks
        if (base.CheckInternalConditions(o))
        {
            //Check the new count and return false if the item added will exceed the max count
            if (items.Count < maxCount)
            {
                return true;
            }
            //If its stackable, and an item exists in the container with this id, allow it
            var item = o as Item;
            if (item != null && item.isStackable)
            {
                var stackedItem = GetItemWithID(item.id);
                if (stackedItem != null)
                {
                    return true;
                }
            }
        }

        // Also shown when the base checks fail, not only when the container is full.
        GUIMaster.ShowInfoText("The container is full");
        return false;
    }
}
