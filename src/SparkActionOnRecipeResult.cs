/*
 * Sparks when the RecipeResult on this object crafts an item, passing the crafted item as the
 * action argument.
 */
using UnityEngine;

public class SparkActionOnRecipeResult : ActionSparker
{
    protected override void Start()
    {
        base.Start();
        RecipeResult result = GetComponent<RecipeResult>();
        if (result)
        {
            result.itemCraftedEvent += OnItemCrafted;
        }
        else
        {
            // With no RecipeResult on the same object, this logs an error and never subscribes.
            Debug.LogError(name + " SparkActionOnRecipeResult requires Recipe Result script on same game object", this);
        }
    }

    void OnItemCrafted(Item item)
    {
        SparkAction(item);
    }
}
