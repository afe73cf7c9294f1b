using System;
using UnityEngine;

// Type 2 Node
// This node is the leaf
// The final data computation and decision is made here. (pick your reward)
public class RecipeAffixLeaf : CraftingTreeNode {
    public string title;
    public string prefix;
    public string suffix;

    /// <summary>
    /// Only the shared better-sibling check applies; DoesBetterLeafExist is not called.
    /// </summary>
    public override bool OnSufficientPower(CraftingTreePassObject passObject) {
        if (!base.OnSufficientPower(passObject))
            return false;
        
        return true;
    }

    /// <summary>
    /// This matches the base check but looks only at RecipeAffixLeaf siblings.
    /// </summary>
    private bool DoesBetterLeafExist(CraftingTreePassObject passObject) {
        var leafControllers = this.GetBrotherComponents<RecipeAffixLeaf>();
        foreach (RecipeAffixLeaf leafController in leafControllers) {
            // Make sure they are using the same power
            if (leafController.minimumPower.tag == minimumPower.tag) {
                var currentPower = passObject.GetPower(this);
                if (leafController.minimumPower.power > minimumPower.power && leafController.minimumPower.power <= currentPower)
                    return true;
            }
        }
        return false;
    }
}
