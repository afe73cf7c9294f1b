/*
 * Forwards each added item to the first target container, in array order, that accepts it, and
 * accepts only items that some target can take.
 */
using UnityEngine;

public class SortingItemContainer : ItemContainer
{
    public ItemContainer[] targetContainers;

    protected override void OnAddItem(Item item)
    {
        foreach (ItemContainer ic in targetContainers)
        {
            if (ic.AddItem(item))
            {
                return;
            }
        }
    }

    public override bool CanAddItem(Item item)
    {
        foreach (ItemContainer ic in targetContainers)
        {
            if (ic.CanAddItem(item))
            {
                return true;
            }
        }

        return false;
    }
}
