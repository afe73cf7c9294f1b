/*
 * Decides whether a set of crafting items satisfies this recipe and, if so, performs the craft.
 * HaveRequiredItems feeds the recipe components (as buckets) and the items (as ingredients) to a
 * CraftingSort. If it finds an assignment, HaveRequiredItems stores it in bucketIngredientPairs.
 * Craft relies on that stored assignment: it removes ingredients, sums their crafting powers into
 * a CraftingTreePassObject, clears the assignment, consumes extra items, and then hands the pass
 * object to each child CraftingTreeNode. The child nodes decide what is actually produced.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class CraftingRecipe : IconObject {
    /// <summary>
    /// Items removed one at a time by ConsumeComponents on every successful craft, independent of
    /// the bucket matching.
    /// </summary>
    [HideInInspector] public List<CraftingItem> itemsToConsume;
    /// <summary>
    /// Set as a side effect of HaveRequiredItems and read by RemoveRequiredItems and
    /// BuildPassObject, so those two only work between a successful check and the reset to null in
    /// Craft.
    /// </summary>
    public List<CraftingSortBucketIngredientPair<CraftingSortPassObject>> bucketIngredientPairs;
    public float craftTime = 1;

    // List of recipe component requirements
    public List<CraftingRecipeComponent> recipeComponents = new List<CraftingRecipeComponent>();

    // Returns True if item is crafted
    public bool Craft(List<CraftingItem> craftingItems, ItemContainer componentsItemContainer, ItemContainer resultItemContainer) {
        // First check if items exist in inventory
        if (HaveRequiredItems(craftingItems)) {
            // Every passed item is notified, including items the sorter did not assign to any
            // bucket.
            foreach (CraftingItem i in craftingItems)
                if (i.usedInRecipeEvent != null)
                    i.usedInRecipeEvent();

            // CRAFT
            RemoveRequiredItems(componentsItemContainer);
            // This reads the same assignment RemoveRequiredItems just used, so it has to come
            // before bucketIngredientPairs is cleared on the next line.
            var passObject = BuildPassObject(resultItemContainer);
            bucketIngredientPairs = null;

            ConsumeComponents(componentsItemContainer);

            // Only direct children are started here; each node's CheckPower walks further down
            // through RunChildren.
            foreach (Transform t in transform) {
                var branchController = t.GetComponent<CraftingTreeNode>();
                if (branchController)
                    branchController.CheckPower(passObject);
            }

            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// The container is both the source of the candidate items and the container that ingredients
    /// are removed from.
    /// </summary>
    public bool Craft(ItemContainer itemContainer, ItemContainer resultItemContainer) {
        return Craft(itemContainer.GetCraftingItems(), itemContainer, resultItemContainer);
    }

    /// <summary>
    /// Typed view of one sorter result, unwrapping the pass objects so each pair holds the recipe
    /// component and the matched item directly.
    /// </summary>
    private class BucketIngredientPair {
        public CraftingRecipeComponent bucket;
        public CraftingItem ingredient;

        public BucketIngredientPair(CraftingRecipeComponent bucket, CraftingItem ingredient) {
            this.bucket = bucket;
            this.ingredient = ingredient;
        }

        public static List<BucketIngredientPair> GetListFromCraftingSortPassObjectArray(List<CraftingSortBucketIngredientPair<CraftingSortPassObject>> passObjectArray) {
            var list = new List<BucketIngredientPair>();
            foreach (CraftingSortBucketIngredientPair<CraftingSortPassObject> pair in passObjectArray) {
                var newPair = new BucketIngredientPair(pair.bucket.craftingRecipeComponent, pair.ingredient.craftingItem);
                list.Add(newPair);
            }
            return list;
        }
    }

    // Builds branches structure
    private CraftingTreePassObject BuildPassObject(ItemContainer itemContainer) {
        var passObject = new CraftingTreePassObject();
        passObject.itemContainer = itemContainer;

        // Adds up crafting power per tag over all assigned ingredients: fire 2 on one item plus
        // fire 3 and water 1 on another gives fire 5 and water 1.
        var pairs = BucketIngredientPair.GetListFromCraftingSortPassObjectArray(bucketIngredientPairs);
        foreach (BucketIngredientPair pair in pairs) {
            foreach (CraftingPower power in pair.ingredient.craftingPowers) {
                bool notInList = true;
                foreach (CraftingPower powerInList in passObject.powerList) {
                    if (powerInList.tag == power.tag) {
                        powerInList.power += power.power;
                        notInList = false;
                        break;
                    }
                }
                if (notInList) {
                    // A new CraftingPower is added instead of the ingredient's own one, so the
                    // later += only changes the copy and never the ingredient's stored power.
                    var p = new CraftingPower();
                    p.tag = power.tag;
                    p.power = power.power;
                    passObject.powerList.Add(p);
                }
            }
        }

        return passObject;
    }

    // Handles the removal or destruction of required items from items passed in as parameters
    private void RemoveRequiredItems(ItemContainer itemContainer) {
        foreach (CraftingSortBucketIngredientPair<CraftingSortPassObject> pair in bucketIngredientPairs) {
            CraftingRecipeComponent bucket = pair.bucket.craftingRecipeComponent;
            CraftingItem ingredient = pair.ingredient.craftingItem;
            // Nothing is removed if either the bucket or the matched item is marked as not
            // consumed.
            if (!bucket.notConsumed && !ingredient.componentTags.notConsumed) {
                int removeCount = 0;
                // One roll per required unit: with count 3 and consumeChancePer 0.5, between 0 and
                // 3 units are removed. A chance of 1 always removes all 3, because Random.value
                // never exceeds 1.
                for (int i = 0; i < bucket.count; i++) {
                    var r = Random.value;
                    if (r <= bucket.consumeChancePer)
                        removeCount++;
                }
                Item item = ingredient.GetComponent<Item>();
                itemContainer.RemoveAndDestroyItem(item, removeCount);
            }
        }
    }

    private void Start() {
        // With no icon assigned, the icon of the item made by the first RecipeResult found on this
        // object or its children is used.
        if (icon == null) {
            var recipeResult = GetComponentInChildren<RecipeResult>();
            if (recipeResult && recipeResult.itemPrefab != null) {
                var resultItem = recipeResult.itemPrefab.GetComponent<Item>();
                if (resultItem)
                    icon = resultItem.icon;
            }
        }
    }

    // Filter components
    private void AddBuckets(CraftingSort<CraftingSortPassObject> sorter, List<CraftingRecipeComponent> components) {
        foreach (var component in components) {
            List<int> componentIDs = component.GetComponentIDArray().ToList();
            // Bucket pass objects carry only the recipe component; the item side stays null.
            var passObject = new CraftingSortPassObject(null, component);
            sorter.AddBucket(passObject, componentIDs);
        }
    }

    // Filter components
    private void AddIngredients(CraftingSort<CraftingSortPassObject> sorter, List<CraftingItem> craftingItems) {
        foreach (var craftingItem in craftingItems) {
            List<int> tags = craftingItem.componentTags.GetComponentIDArray().ToList();
            // Ingredient pass objects carry only the item; the component side stays null.
            var passObject = new CraftingSortPassObject(craftingItem, null);
            sorter.AddIngredient(passObject, tags);
        }
    }

    // Given a list of recipe items, do we have enough items?
    public bool HaveRequiredItems(List<CraftingItem> items) {
        CraftingSort<CraftingSortPassObject> sorter = new CraftingSort<CraftingSortPassObject>();

        AddBuckets(sorter, recipeComponents);
        AddIngredients(sorter, items);

        if (sorter.DoesSolutionExist()) {
            // Now that we made sure a solution exists, lets make sure there are enough ingredients per bucket
            var passObjects = sorter.GetEmptyBucketReferences();
            // Unfilled buckets are allowed only when their component is optional.
            if (AreAnyBucketsRequired(passObjects))
                return false;

            bucketIngredientPairs = sorter.GetBucketIngredientPairs();
            foreach (CraftingSortBucketIngredientPair<CraftingSortPassObject> pair in bucketIngredientPairs) {
                CraftingRecipeComponent bucket = pair.bucket.craftingRecipeComponent;
                CraftingItem ingredient = pair.ingredient.craftingItem;
                // Example: a bucket asking for 4 matched to a stack of 3 fails the whole recipe.
                // The stored assignment is still overwritten even when this returns false.
                int bucketAmmount = bucket.count;
                if (bucketAmmount > 0) // No need to iterate through the ingredients if we just need the tags
                {
                    int stackSize = ingredient.GetComponent<Item>().stackSize;
                    if (stackSize < bucketAmmount)
                        return false;
                }
            }
            return true;
        }
        else
            return false;
    }

    private bool AreAnyBucketsRequired(CraftingSortPassObject[] passObjects) {
        foreach (var passObject in passObjects) {
            // Only bucket pass objects have a component, so ingredient entries never count as
            // required.
            if (passObject.craftingRecipeComponent != null && !passObject.craftingRecipeComponent.isOptional)
                return true;
        }
        return false;
    }

    // Used to consume ingredients, like wood in kindling
    private void ConsumeComponents(ItemContainer itemContainer) {
        foreach (CraftingItem item in itemsToConsume) {
            Item i = item.GetComponent<Item>();
            if (i) {
                bool destroyObject = true;
                // Stackable items only lose one unit from the container; non-stackable ones have
                // their whole GameObject destroyed after removal.
                if (i.isStackable)
                    destroyObject = false;
                itemContainer.RemoveItem(i, 1);
                if (destroyObject) {
                    print("destorying " + i.name);
                    // This destroys the item's whole GameObject.
                    Destroy(i.gameObject);
                }
            }
        }
    }
}
