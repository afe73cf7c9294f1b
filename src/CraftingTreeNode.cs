/*
 * Forms a tree of crafting outcomes that a recipe walks after a successful craft. Each node gates
 * on the summed power for its own tag. If the gate passes and OnSufficientPower agrees, the node
 * notifies its observers and passes the same pass object on to its child nodes.
 */
using UnityEngine;

public abstract class CraftingTreeNode : MonoBehaviour {
    public CraftingPower minimumPower;
    public bool runEvenIfBetterOption;
    [HideInInspector]public Observer onRanObserver = new Observer();

    public virtual bool OnSufficientPower(CraftingTreePassObject passObject) {
        // Unless overridden by runEvenIfBetterOption, a node yields to a sibling that claims a
        // higher threshold of the same power.
        if (!runEvenIfBetterOption && DoesBetterNodeExist(passObject))
            return false;
        return true;
    }

    // Runs preliminary checks and if they pass tries to run something
    public void CheckPower(CraftingTreePassObject passObject) {
        if (!enabled)
            return;

        // This is zero or the summed power for this node's tag; for example, fire 5 meets a
        // minimum of 5.
        int power = CraftingPower.GetPower(passObject.powerList, minimumPower.tag);
        if (power >= minimumPower.power && OnSufficientPower(passObject)) // Check if minumum requirment is met and if we pass a puzzle
        {
            onRanObserver.Notify();
            RunChildren(passObject);
        }
    }

    // Runs all child nodes
    public void RunChildren(CraftingTreePassObject passObject) {
        if (!enabled)
            return;
        foreach (Transform t in transform) {
            var branchController = t.GetComponent<CraftingTreeNode>();
            if (branchController)
                branchController.CheckPower(passObject);
        }
    }

    protected virtual void Start() {
    }

    protected bool DoesBetterNodeExist(CraftingTreePassObject passObject) {
        var branchControllers = this.GetBrotherComponents<CraftingTreeNode>();
        foreach (CraftingTreeNode branchController in branchControllers) {
            // Make sure they are using the same power
            if (branchController.minimumPower.tag == minimumPower.tag) {
                var currentPower = passObject.GetPower(this);
                // Example: this node needs 2 and a sibling needs 5. With current power 6 the
                // sibling wins; with 4 it cannot run, so this node proceeds.
                if (branchController.minimumPower.power > minimumPower.power && branchController.minimumPower.power <= currentPower)
                    return true;
            }
        }
        return false;
    }
}
