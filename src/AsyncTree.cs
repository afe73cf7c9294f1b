using System;
using UnityEngine;

/// <summary>
/// Runs top-level nodes one after another on their finalize signal and reverses them all at once.
/// </summary>
public class AsyncTree : MonoBehaviour
{
    public AsyncTreeNode[] children;

    public event Action runCompleteEvent;
    public event Action unRunCompleteEvent;

    int _rootIndex;
    /// <summary>
    /// Counts nodes still reversing; the completion event fires when it returns to zero.
    /// </summary>
    int _childrenUnrunning;

    /// <summary>
    /// Runs all the top level nodes of the tree in series. These are collapsed in to non-async actions and when the children Finalize  Coroutine is completed, it will start the next node untill there are no more nodes left.
    /// </summary>
    public void Run()
    {
        _rootIndex = 0;

        // An empty tree reports completion at once.
        if (children.Length > 0)
        {
            RunTree(children[0]);
        }
        else if (runCompleteEvent != null)
        {
            runCompleteEvent();
        }
    }

    /// <summary>
    /// Unruns all the top level nodes of this async tree in parallel
    /// </summary>
    public void UnRun()
    {
        foreach(AsyncTreeNode node in children)
        {
            // Counted before UnRun so a node that finishes synchronously cannot drop the count to
            // zero too soon.
            _childrenUnrunning ++;
            node.unRunCompleteEvent += OnChildUnrunComplete;
            node.UnRun();
        }
    }

    /// <summary>
    /// Start the next Node after one of the children has completed
    /// </summary>
    public void OnRootFinalized()
    {
        _rootIndex++;

        // The last node finishing fires the completion event; Run resets the index for reuse.
        if(_rootIndex >= children.Length)
        {
            if (runCompleteEvent != null)
            {
                runCompleteEvent();
            }
        }
        else
        {
            RunTree(children[_rootIndex]);
        }
    }

    public void RunTree(AsyncTreeNode rootNode)
    {
        rootNode.Initialize();
        rootNode.Run();
    }

    void Start()
    {
        foreach(AsyncTreeNode node in children)
        {
            // Registered in Start, so Run called before Start never advances past the first node.
            node.onFinalizedObserver.Register(OnRootFinalized);
        }
    }

    void OnChildUnrunComplete(AsyncTreeNode node)
    {
        // Unsubscribed so a later UnRun does not fire this handler twice for one node.
        node.unRunCompleteEvent -= OnChildUnrunComplete;

        _childrenUnrunning--;

        if (_childrenUnrunning == 0 && unRunCompleteEvent != null)
        {
            unRunCompleteEvent();
        }
    }
}
