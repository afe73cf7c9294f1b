using UnityEngine;

/// <summary>
/// Sparks with no data each time the watched CraftingItem is used in a recipe, using this object's
/// CraftingItem if none is set.
/// </summary>
public class SparkActionOnUsedInRecipe : ActionSparker
{

    public CraftingItem targetCraftingItem;

    protected override void Start()
    {
        base.Start();
        if (targetCraftingItem == null)
        {
            targetCraftingItem = GetComponent<CraftingItem>();
        }

        // Without a crafting item, this logs an error and never subscribes.
        if (targetCraftingItem != null)
            targetCraftingItem.usedInRecipeEvent += OnCraftingItemUsed;
        else
            Debug.LogError(name + " UsedInRecipeActionSparker requires a reference ot a CraftingItem component.", this);
    }

    void OnCraftingItemUsed()
    {
        SparkAction();
    }
}
