/*
 * A tree node that runs a randomly chosen subset of its children, one after another.
 * ChooseChildren picks up to count distinct children by weight, using an iterator built on a
 * virtual position and randomString. Each further pick needs a chance roll that chanceLossPerCount
 * makes harder, and the first failed roll ends the picking. Each chosen child starts when the
 * previous one reports finalization, and the selector finalizes after the last.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SelectorAddon : AsyncTreeNode
{
    public string randomString;
    [Range(0,1)]
    public float chance = 1;

    public int count = 1;
    [Range(0,1)]
    public float chanceLossPerCount;

    private AsyncTreeNode _lastSelectedChild;
    private AsyncTreeNode[] _childrenSelected;

    protected override void OnRun()
    {
        _isRunning = false;
        // An UnRun request recorded while the node was running is carried out here instead of
        // choosing children.
        if (_unrunOnRunComplete)
        {
            _unrunOnRunComplete = false;
            UnRun();
            return;
        }

        // Choices depend on this node's virtual position, and WouldRunAtVirtualPos calls
        // ChooseChildren with a virtual position as well.
        _childrenSelected = ChooseChildren(transform.GetVirtualPosition());
        
        if (_childrenSelected.Length > 0)
            _childrenSelected[0].Run();
        else
            FinalizeNode();
    }

    public override void ChildFinalized()
    {
        // Moves to the next chosen child; once all have finalized, the selector finalizes itself.
        _currentChildIndex++;
        if (_currentChildIndex >= _childrenSelected.Length)
            FinalizeNode();
        else
            _childrenSelected[_currentChildIndex].Run();
    }

    public override void UnRun()
    {
        if (_isRunning)
            _unrunOnRunComplete = true;
        else
        {
            // Counts this node plus each chosen child as pending unruns before unrunning them.
            _childrenUnRunningCount++;
            if (_childrenSelected != null)
            {
                _childrenUnRunningCount += _childrenSelected.Length;
                for (int i = 0; i < _childrenSelected.Length; i++)
                {
                    _childrenSelected[i].UnRun();
                }
            }
            // Cleared so a later UnRun does not unrun the same children again.
            _childrenSelected = null;
            OnUnRun();
        } 
    }

    public AsyncTreeNode[] ChooseChildren(Vector3 virtualPos)
    {
        List<AsyncTreeNode> chosenChildren = new List<AsyncTreeNode>();
        List<AsyncTreeNode> unusedChildren = new List<AsyncTreeNode>(children);
        RandomLibraryIterator rand = RandomLibraryIterator.CreateIterator(virtualPos, randomString);
        for (int i = 0; i < count; i++)
        {
            // Example: chance 1 with loss 0.2 and count 3 gives 1, 0.8 and 0.6, so the first pick
            // needs no roll.
            float remainingChance = chance - (chanceLossPerCount * i);
            // When chance is 1 or more, no roll is drawn, which shifts which random values the
            // later weight picks receive.
            if (remainingChance < 1)
            {
                float nextRand = rand.NextNormalized();
                if (nextRand > remainingChance)
                {
                    break;
                }
            }
            // A child without a WeightedObject counts with weight 1.
            WeightedSelector<AsyncTreeNode> childSelector = new WeightedSelector<AsyncTreeNode>();
            foreach(AsyncTreeNode child in unusedChildren)
            {
                WeightedObject childWeight = child.GetComponent<WeightedObject>();
                if (childWeight)
                    childSelector.Add(child, childWeight.weight);
                else
                    childSelector.Add(child, 1);
            }
            float randValue = rand.NextNormalized();
            // The normalized draw is scaled to the total weight, so each child's share of that
            // total is its pick probability.
            AsyncTreeNode chosejChild = childSelector.Select(randValue * childSelector.GetTotalWeight());
            chosenChildren.Add(chosejChild);
            // Removing the pick keeps it out of later rounds, so no child is chosen twice.
            unusedChildren.Remove(chosejChild);
        }
        return chosenChildren.ToArray();
    }

    public override void Start()
    {
        base.Start();
    }
}
