/*
 * A slot group where adding an icon that already has a slot removes that slot instead, so each add
 * toggles the icon in or out. Primary interaction removes the icon's slot.
 */
using UnityEngine;

public class UniqueSlotsUIGroup : SlotUIGroup
{
    protected override bool OnAdd(IIcon icon)
    {
        SlotUI slot = GetSlotWithIcon(icon);

        if (slot == null)
        {
            return base.OnAdd(icon);
        }
        else
        {
            Remove(slot);
        }

        return false;
    }

    protected override void OnPrimaryInteraction(IIcon icon)
    {
        SlotUI slot = GetSlotWithIcon(icon);

        if (slot)
        {
            Remove(slot);
        }
    }
}
