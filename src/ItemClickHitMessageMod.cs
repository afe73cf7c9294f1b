/*
 * Attaches hit message modifiers to the main-hand weapon. Use is allowed only when the main-hand
 * item has a HandheldItem, and the conditions are checked against that item's model. OnApply
 * clones every HitMessageModifier among this object's immediate children and parents the copies to
 * the model at zero offset.
 */
using UnityEngine;

public class ItemClickHitMessageMod : ItemClickEffect {
    protected override void OnApply()
    {
        var mainhandItem = Inventory.instance.activeItemContainer.GetItemWithTag(ItemTag.MainHand);
        if (!mainhandItem)
        {
            Debug.LogError(name + " couldn't find main hand item to apply hit message mod to", this);
            return;
        }

        var mainhand = mainhandItem.GetComponent<HandheldItem>();
        if (!mainhand)
        {
            Debug.LogError(name + " no handheld item script", this);
            return;
        }

        // The originals stay on this object and only clones are attached, so each use adds another
        // full set.
        HitMessageModifier[] components = this.transform.GetComponentsInImmediateChildren<HitMessageModifier>();
        foreach (var hitMessageModifier in components)
        {
            GameObject go = (GameObject)Instantiate(hitMessageModifier.gameObject);
            // As children of the model, the copies move with it between the hand and the item.
            go.transform.parent = mainhand.model;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
        }
    }

    protected override bool CanApply()
    {
        var mainhandItem = Inventory.instance.activeItemContainer.GetItemWithTag(ItemTag.MainHand);
        if (mainhandItem)
        {
            var mainhand = mainhandItem.GetComponent<HandheldItem>();
            if (mainhand)
            {
                return true;
            }
        }
        return false;
    }

    protected override Object GetConditionsParam()
    {
        var mainhandItem = Inventory.instance.activeItemContainer.GetItemWithTag(ItemTag.MainHand);
        if (mainhandItem)
        {
            var mainhand = mainhandItem.GetComponent<HandheldItem>();
            if (mainhand)
            {
                return mainhand.model;
            }
        }
        return null;
    }
}
