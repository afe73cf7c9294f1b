using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slot holding an item, with its stack size shown beside the icon.
/// </summary>
public class ItemSlotUI : SlotUI
{
    [Tooltip("Shows the stack size of stackable items; may be left empty")]
    public Text stackSizeText;

    /// <summary>
    /// The held icon as an Item, or null when empty or holding something else.
    /// </summary>
    public Item item
    {
        get { return _icon as Item; }
    }

    public override bool SetIcon(IIcon newIcon)
    {
        if (base.SetIcon(newIcon))
        {
            Item newItem = newIcon as Item;
            SetStackSizeText(newItem != null && newItem.isStackable ? newItem.stackSize.ToString() : string.Empty);
            return true;
        }
        return false;
    }

    public override void RemoveIcon()
    {
        base.RemoveIcon();
        SetStackSizeText(string.Empty);
    }

    private void SetStackSizeText(string newText)
    {
        if (stackSizeText != null)
        {
            stackSizeText.text = newText;
        }
    }
}
