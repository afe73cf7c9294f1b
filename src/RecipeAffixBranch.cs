using System;
using UnityEngine;

// Type 3 node
// Used to alter the stats of a recipe result
// Could be considered an exit node, because the branch just below it is the final branch result
public class RecipeAffixBranch: CraftingTreeNode {
    /// <summary>
    /// Exclusive branches in the same group switch each other off the first time one of them gets
    /// enough power.
    /// </summary>
    public bool exclusive;
    public int branchGroupID; // Branches in the same group, if exclusive, will destroy eachother

    // Checks all components to ensure it can pass on the message
    // Returns false if the power of the passed in component does not meet the minimum power requirements
    // Returns false if additionalBranchController has a greater minimum
    public override bool OnSufficientPower(CraftingTreePassObject passObject) {
        // This also disables itself, but only after its children have run this
        // time; later calls are blocked until it is enabled again.
        bool sufficient = base.OnSufficientPower(passObject);
        if (exclusive && sufficient)
            DisableBranchesInGroup();
        return sufficient;
    }

    private void DisableBranchesInGroup() {
        if (transform.parent) {
            var branches = this.GetBrotherComponents<RecipeAffixBranch>();
            foreach (var branch in branches) {
                if (branch.exclusive && branch.branchGroupID == branchGroupID)
                    branch.enabled = false;
            }
        }
    }
}
