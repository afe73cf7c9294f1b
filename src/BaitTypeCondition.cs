/*
 * Checks the bait FishingMaster currently holds against the required meta tags and, optionally,
 * against a prefab's item id. It fails at once when no bait is set.
 */
using UnityEngine;

public class BaitTypeCondition : Condition {
    public string[] requiredTags;
    public GameObject prefab;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        Item currentBait = FishingMaster.instance.currentBait;
        if (!currentBait)
        {
            return false;
        }

        // Normal mode needs every listed tag to be present, and needs the ids to match when the
        // prefab has an Item.
        if (!not)
        {
            foreach (string tag in requiredTags)
            {
                if (!currentBait.metaTags.Contains(tag))
                {
                    return false;
                }
            }
            // A prefab that has no Item component adds no check.
            if (prefab != null)
            {
                Item prefabItem = prefab.GetComponent<Item>();
                if (prefabItem)
                {
                    if (currentBait.id != prefabItem.id)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        else
        {
            // Inverted mode fails if any listed tag is present or the bait shares the prefab's id.
            // An empty tag list with no prefab passes.
            foreach (string tag in requiredTags)
            {
                if (currentBait.metaTags.Contains(tag))
                {
                    return false;
                }
            }
            if (prefab != null)
            {
                Item prefabItem = prefab.GetComponent<Item>();
                if (prefabItem)
                {
                    if (currentBait.id == prefabItem.id)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
