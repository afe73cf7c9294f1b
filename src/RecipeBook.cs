/*
 * Collects the CraftingRecipe components under this object and finds which of them a given item
 * list satisfies.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class RecipeBook : MonoBehaviour {
    private List<CraftingRecipe> _recipeList;

    public List<CraftingRecipe> recipeList {
        get {
            // This is filled on first access only; recipes added under this object later are not
            // picked up.
            if (_recipeList == null) {
                var recipes = GetComponentsInChildren<CraftingRecipe>();
                _recipeList = new List<CraftingRecipe>(recipes);
            }
            return _recipeList;
        }
    }

    /// <summary>
    /// This returns the first match in child order, or null. Each recipe it checks may overwrite
    /// its stored assignment as a side effect of HaveRequiredItems.
    /// </summary>
    public CraftingRecipe FindMatchingRecipe(List<CraftingItem> requiredComponents) {
        foreach (var recipe in recipeList) {
            if (recipe.HaveRequiredItems(requiredComponents))
                return recipe;
        }
        return null;
    }

    // This function returns all recipes that can be constructed from the given CraftingItem list
    public List<CraftingRecipe> FindMatchingRecipes(List<CraftingItem> requiredComponents) {
        var matchingRecipes = new List<CraftingRecipe>();

        foreach (var recipe in recipeList) {
            if (recipe.HaveRequiredItems(requiredComponents))
                matchingRecipes.Add(recipe);
        }
        return matchingRecipes;
    }
}
