/*
 * Extends the generic item container view with tag-specific slots. When an icon is added, the
 * first special slot whose tag the item carries and whose SetIcon accepts it takes the item;
 * otherwise the base container logic places it. Special slots forward their primary and secondary
 * interactions to the same handlers as ordinary slots, and clearing the container also empties
 * them.
 */
using UnityEngine;
using System;

public class CharacterItemContainerUI : ItemContainerUI
{
    /// <summary>
    /// Pairs a tag with the slot that receives items carrying it; serializable so pairs can be
    /// edited in the inspector.
    /// </summary>
    [Serializable]
    public class SlotUITagAssociation
    {
        public ItemTag itemTag;
        public ItemSlotUI slotUI;
    }

    public SlotUITagAssociation[] specialSlots;

    protected override void Start()
    {
        base.Start();

        // Wires the special slots into the same interaction handlers the base class uses, so
        // clicks on them behave like clicks on normal slots.
        foreach (SlotUITagAssociation assoc in specialSlots)
        {
            assoc.slotUI.primaryInteractionEvent += OnPrimaryInteraction;
            assoc.slotUI.secondaryInteractionEvent += OnSecondaryInteraction;
        }
    }

    protected override bool OnAdd(IIcon icon)
    {
        if (AddToSpecialSlot(icon))
        {
            return true;
        }
        // Only reached when no special slot took the icon.
        return base.OnAdd(icon);
    }

    protected override void OnClear()
    {
        base.OnClear();

        foreach (SlotUITagAssociation assoc in specialSlots)
        {
            assoc.slotUI.RemoveIcon();
        }
    }

    private bool AddToSpecialSlot(IIcon icon)
    {
        Item item = icon as Item;
        // Icons that are not Items, including null, never go to a special slot.
        if (item == null)
        {
            return false;
        }

        // Slots are tried in array order, so the first matching tag whose slot accepts the item
        // wins, and later matches are not tried.
        foreach (SlotUITagAssociation assoc in specialSlots)
        {
            if (item.tags.Contains(assoc.itemTag))
            {
                if (assoc.slotUI.SetIcon(item))
                {
                    return true;
                }
            }
        }

        return false;
    }
}
