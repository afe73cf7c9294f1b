/*
 * Lists the crafting recipes that match the items placed in a component slot group. Every update
 * of that group triggers Refresh, which clears this group, collects the CraftingItem component
 * from each Item in the component slots, asks the recipe book for matching recipes and adds them
 * as icons. A primary interaction on a recipe opens the crafting inspection window for it.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class CraftingWindowUI : SlotUIGroup
{
    public RecipeBook recipeBook;
    public SlotUIGroup craftingComponentUI;
    public ItemContainer inventoryItemContainer;
    public InspectionWindow craftingInspectionWindow;

    public void Refresh()
    {
        // Clearing first happens even when the component group or recipe book is missing, so the
        // list is then left empty.
        Clear();
        if(craftingComponentUI && recipeBook)
        {
            List<CraftingItem> components = new List<CraftingItem>();
            foreach(SlotUI slot in craftingComponentUI.slots)
            {
                // Slots holding no icon or a non-Item icon are skipped here, as are items without
                // a CraftingItem component.
                Item item = slot.icon as Item;
                if(item)
                {
                    CraftingItem craftItem = item.GetComponent<CraftingItem>();
                    if (craftItem != null)
                    {
                        components.Add(craftItem);
                    }
                }
            }

            // Materialized into an array before Add.
            CraftingRecipe[] recipes = recipeBook.FindMatchingRecipes(components).ToArray();
            Add(recipes);
        }
    }

    protected override void Start()
    {
        base.Start();

        if (craftingComponentUI != null)
        {
            craftingComponentUI.updateEvent += OnComponentUIUpdated;
        }
    }

    private void OnComponentUIUpdated(SlotUIGroup group)
    {
        Refresh();
    }

    protected override void OnPrimaryInteraction(IIcon icon)
    {
        CraftingRecipe recipe = icon as CraftingRecipe;
        // Nothing opens unless an inventory container is assigned, even for a valid recipe.
        if (recipe != null && inventoryItemContainer != null)
        {
            craftingInspectionWindow.Show(recipe);
        }
    }

    List<CraftingItem> GetCraftingItemsFromSlots()
    {
        List<CraftingItem> list = new List<CraftingItem>();
        if (craftingComponentUI != null)
        {
            // Gathers the same CraftingItem components as the loop in Refresh, written as one LINQ
            // chain with the null Items and null components filtered out.
            list.AddRange(craftingComponentUI.slots.Select(n => n.icon as Item)
                                                  .Where(m => m != null)
                                                  .Select(o => o.GetComponent<CraftingItem>())
                                                  .Where(p => p != null));
        }

        print("returning " + list.Count + " crafting items from slots");
        return list;
    }
}
