/*
 * A tree node that runs only when a roll from an iterator, built on its rounded X/Z virtual
 * position and randomizeString, is at or below runChance. On a failed roll it either continues to
 * its children through RunComplete, or notifies its observers and parent without running.
 * WouldRunAtVirtualPos repeats the same roll for any position. It also walks up to the nearest
 * AsyncTree ancestor and requires each SelectorAddon on that path to choose the next node down.
 * FinalizeNode calls OnFinalize only when the node is enabled and the roll passed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class IslandGenPossibleNode : IslandGenTreeNode
{
    public float runChance = 1;
    public string randomizeString = string.Empty;
    public bool runChildrenAnyway;
    public List<string> tags; //can be used to query tree

    private bool _runChanceMet;
    protected RandomLibraryIterator rand;

    public override void Run()
    {
        if (randomizeString.Length == 0)
            Debug.LogError("IslandGenPossibleNode requires non-zero randomize string", this);
        Vector3 position = transform.GetVirtualPosition();
        // Rounding and dropping Y mean nearby points share a roll, for example x 9.6 and 10.4 both
        // become 10.
        position = new Vector3(Mathf.Round(position.x), 0, Mathf.Round(position.z));
        rand = RandomLibraryIterator.CreateIterator(position, randomizeString);

        float randNum = rand.NextNormalized();
        // Example: with runChance 0.25, a roll of 0.2 runs the node and a roll of 0.3 does not.
        if (randNum <= runChance)
        {
            _runChanceMet = true;
            base.Run();
        }
        else
        {
            _runChanceMet = false;
            if (runChildrenAnyway)
                RunComplete();
            else
            {
                // Finalizes by hand rather than through FinalizeNode, so OnFinalize is skipped.
                onFinalizedObserver.Notify();
                if (parent)
                    parent.ChildFinalized();
            }  
        }
    }

    public virtual bool WouldRunAtVirtualPos(Vector3 virtualPos)
    {
        // The position is rounded and Y dropped for the roll, as in Run.
        Vector3 seedPos = new Vector3(Mathf.Round(virtualPos.x), 0, Mathf.Round(virtualPos.z));
        RandomLibraryIterator checkRand = RandomLibraryIterator.CreateIterator(seedPos, randomizeString);
        float randCheck = checkRand.NextNormalized();
        if (randCheck <= runChance)
        {
            List<Transform> calledParents = new List<Transform>();
            calledParents.Add(transform);

            var currentParent = transform.parent;
            var currentParentTree = currentParent.GetComponent<AsyncTree>();

            // Collects this node and its ancestors up to, but not including, the first one
            // carrying an AsyncTree.
            while (currentParent != null && currentParentTree == null)
            {
                calledParents.Add(currentParent);
                currentParent = currentParent.parent;
                currentParentTree = currentParent.GetComponent<AsyncTree>();
            }
            // After reversing, the list runs from the top of the path down to this node.
            calledParents.Reverse();

            // Each entry except the last is checked against the entry below it. A selector that
            // would not pick that child for virtualPos makes the whole check fail.
            for (int i = 0; i < calledParents.Count - 1; i++)
            {
                var currentParentTransform = calledParents[i];
                var currentParentSelectorAddon = currentParentTransform.GetComponent<SelectorAddon>();
                if (currentParentSelectorAddon != null)
                {
                    var chosenChildren = currentParentSelectorAddon.ChooseChildren(virtualPos).Select(childAsyncTreeNode => childAsyncTreeNode.transform);
                    if (!chosenChildren.Contains(calledParents[i + 1]))
                        return false;
                }
            }
            return true;
        }
        return false;
    }   

    protected override void FinalizeNode()
    {
        // OnFinalize runs only for an enabled node whose roll passed.
        if (nodeEnabled && _runChanceMet)
            OnFinalize();
        onFinalizedObserver.Notify();
        if (parent)
            parent.ChildFinalized();
    }
}
