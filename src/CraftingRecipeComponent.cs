/*
 * Describes one requirement slot of a recipe: how many units are needed, the chance that each unit
 * is consumed, and the identifying tags or specific item that matching ingredients must share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// A CraftingRecipeComponent is an component specification that describes how many of each component type is required for a recipe
[Serializable]
public class CraftingRecipeComponent {
    public bool isOptional;

    public bool notConsumed;

    /// <summary>
    /// Per-unit probability, from 0 to 1, that a required unit is removed when crafting.
    /// </summary>
    public float consumeChancePer = 1;

    public int count = 1;
    public List<RecipeComponentTag> tags = new List<RecipeComponentTag>();

    public List<string> stringTags = new List<string>();

    public GameObject specificItem;

    /// <summary>
    /// True when every tag in otherTags is in this list, so an empty otherTags is always satisfied.
    /// </summary>
    public bool ContainsAllTags(List<RecipeComponentTag> otherTags) {
        foreach (RecipeComponentTag tag in otherTags) {
            if (!tags.Contains(tag))
                return false;
        }
        return true;
    }

    /// <summary>
    /// The sorter matches these integers against an ingredient's own IDs. Enum tags are hashed by
    /// name, so enum tag Wood and string tag "Wood" give the same ID.
    /// </summary>
    public int[] GetComponentIDArray() {
        var idArray = new List<int>();
        idArray.AddRange(tags.Select((tag) => tag.ToString().GetHashCode()));
        if (specificItem) {
            var item = specificItem.GetComponent<Item>();
            if (item)
                idArray.Add(item.id.ToString().GetHashCode());
        }

        idArray.AddRange(stringTags.Select((stringTag) => stringTag.GetHashCode()));
        
        return idArray.ToArray();
    }
}
