using UnityEngine;

public class HandheldItemHolder : ItemHolder 
{
	/// <summary>
	/// Takes the main-hand item only when it passes the holder's conditions and leaves the
	/// container. Otherwise it shows a hint and returns null.
	/// </summary>
	protected override Item GetItemFromPlayer()
	{
        //if we have an item in our hand, and it is a mountable one, its good.
		Item holding = Inventory.instance.activeItemContainer.GetItemWithTag(ItemTag.MainHand);
		if (holding)
		{
            if (CheckConditions(holding))
            {
                if (Inventory.instance.activeItemContainer.RemoveItem(holding))
                {
                    // The hotkey binding is removed so it does not point to an item that is now on
                    // the holder.
                    HotkeyMaster.RemoveBinding(holding);
                    return holding;
                }
            }
		}

        GUIMaster.ShowInfoText("You need to be holding a mountable item");
		
		return null;
	}


    protected override void PositionItemModel(Transform t)
    {
        //for certain items like the map, I don't want the position relative to the pivot point. 
        //I want its Renderer center point to be centered on the hooks position

        //apparently many things do not have a renderer on the top object but in an immediate child
        Renderer itemRender = t.GetComponentInChildren<Renderer>();
        if (itemRender)
        {
            // The rotation is reset first so the inverse transform of the renderer center is
            // measured in the final orientation.
            t.localRotation = Quaternion.identity;
            Vector3 centerpoint = itemRender.bounds.center;
            Vector3 relativePoint = t.InverseTransformPoint(centerpoint);
            // Moving by the negated offset puts the renderer's bounds center on the hook, not the
            // pivot.
            t.localPosition = -relativePoint;
        }
        else
        {
            base.PositionItemModel(t);
        }
    }

	protected override void GiveItemToPlayer(Item item)
	{
        ItemContainer inv = Inventory.instance.activeItemContainer;
        Item holding = inv.GetItemWithTag(ItemTag.MainHand);
        // An empty hand gets the item back in the active container. Otherwise it goes to the
        // general inventory.
        if (holding == null)
        {
            inv.AddItem(item);
        }
        else
        {
		    base.GiveItemToPlayer(item);
        }
	}
}
