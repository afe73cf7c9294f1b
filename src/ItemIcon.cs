using UnityEngine;

/// <summary>
/// Legacy GUI icon of one item in an ItemContainerGUI. Hovering shows the item in the info panel,
/// with its value while trading; a left click hands the item to its container.
/// </summary>
public class ItemIcon : GUIObject
{
    public Item associatedItem;

    protected override void OnMouseEnterGUI()
    {
        if (associatedItem)
        {
            string description = associatedItem.description;

            if (ItemInfoGUI.instance.showItemValue)
            {
                description += "Value: " + associatedItem.modifiedPrice;
            }

            ItemInfoGUI.ShowInfo(associatedItem.title, description, associatedItem.icon, this);
        }
    }

    protected override void OnMouseExitGUI()
    {
        ItemInfoGUI.HideItemInfo(this);
    }

    protected override void OnLeftMouseUpOverGUI()
    {
        if (associatedItem)
        {
            ItemContainer container = associatedItem.itemContainer;

            if (container)
            {
                container.HandleItemInteraction(associatedItem);
            }
        }
    }

    /// <summary>
    /// The container rebuilds its icons on every change, so an icon can go while hovered.
    /// </summary>
    protected override void OnTerminate()
    {
        ItemInfoGUI.HideItemInfo(this);
    }
}
