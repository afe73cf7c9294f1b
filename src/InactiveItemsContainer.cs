using UnityEngine;

public class InactiveItemsContainer : PlayerItemContainer {

    protected override void OnItemInteraction(Item item)
    {

        // If this is a temp transfer and this is a base inventory..
        if (!transferContainer && !tempTransferContainer && item.canActivate)
        {
            TransferItemToContainer(item, Inventory.instance.activeItemContainer);
        }
        else
        {
            base.OnItemInteraction(item);
        }
    }
}
