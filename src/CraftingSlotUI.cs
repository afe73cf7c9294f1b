/*
 * Declares a SlotUI subtype for crafting that adds no members.
 */
using UnityEngine;

public class CraftingSlotUI : SlotUI
{
    
}
