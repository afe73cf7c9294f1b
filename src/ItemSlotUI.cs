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
            if (newItem != null)
            {
                // The count follows the stack while shown, e.g. as food is eaten from it.
                newItem.stackCountChangeEvent += OnStackCountChanged;
            }
            return true;
        }
        return false;
    }

    public override void RemoveIcon()
    {
        if (item != null)
        {
            item.stackCountChangeEvent -= OnStackCountChanged;
        }
        base.RemoveIcon();
        SetStackSizeText(string.Empty);
    }

    private void OnStackCountChanged(Item changed, int stackSize)
    {
        SetStackSizeText(stackSize.ToString());
    }

    private void SetStackSizeText(string newText)
    {
        if (stackSizeText != null)
        {
            stackSizeText.text = newText;
        }
    }
}
