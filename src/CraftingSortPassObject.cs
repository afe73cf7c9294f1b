/*
 * Wraps either an ingredient item or a recipe component for the crafting sorter; CraftingRecipe
 * fills one and leaves the other null.
 */
using UnityEngine;

public class CraftingSortPassObject {
    public CraftingItem craftingItem;
    public CraftingRecipeComponent craftingRecipeComponent;

    public CraftingSortPassObject(CraftingItem craftingItem, CraftingRecipeComponent craftingRecipeComponent) {
        this.craftingItem = craftingItem;
        this.craftingRecipeComponent = craftingRecipeComponent;
    }
}
