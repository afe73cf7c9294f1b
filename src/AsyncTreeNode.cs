/*
 * Runs a tree of MonoBehaviour nodes through callbacks instead of per-frame ticks. Run calls
 * OnRun, and when a subclass calls RunComplete the children run one at a time in array order. Each
 * child reports back through ChildFinalized until the last one finalizes this node, which then
 * reports to its own parent. UnRun walks the tree the same way and counts completions, so
 * unRunCompleteEvent fires once the node and all its children have unrun. Initialize must come
 * first, since it links parents and resets the child index.
 */
using UnityEngine;
using System;

public class AsyncTreeNode : MonoBehaviour
{
	public AsyncTreeNode[] children;

	[HideInInspector]
	public AsyncTreeNode parent;

	protected int _currentChildIndex = 0;
	protected bool _isRunning = false;
	public bool nodeEnabled = true;
	protected bool _unrunOnRunComplete = false;
	protected int _childrenUnRunningCount = 0;
	public Observer onFinalizedObserver = new Observer();

	public event Action<AsyncTreeNode> unRunCompleteEvent;

	public virtual void Initialize()
	{
		if (!nodeEnabled)
		{
			return;
		}
		_currentChildIndex = 0;
		OnInitialize();
		foreach (AsyncTreeNode child in children)
		{
			child.parent = this;
			child.Initialize();
		}
	}

	public virtual void Run()
	{
		// A disabled node or a failed run condition skips itself by telling its parent to move on
		// to the next sibling.
		if (!nodeEnabled || !OnCheckRunCondition())
		{
			if (parent)
			{
				parent.ChildFinalized();
				return;
			}
		}
		_isRunning = true;
		OnRun();
	}

	public virtual void UnRun()
	{
		// An unrun requested mid-run is deferred until RunComplete.
		if (_isRunning)
			_unrunOnRunComplete = true;
		else
		{
			// The counter holds one for this node plus one per child, and each UnRunComplete takes
			// one away. With two children and immediate completion, as the default OnUnRun gives,
			// it goes 1, 2 and back to 1 for each child, then this node's own OnUnRun brings it to
			// 0.
			_childrenUnRunningCount++;
			foreach (AsyncTreeNode child in children)
			{
				_childrenUnRunningCount++;
				child.UnRun();
			}
			OnUnRun();
		}
	}

	public virtual void ChildFinalized()
	{
		_currentChildIndex++;
		if (_currentChildIndex >= children.Length)
		{
			FinalizeNode();
		}
		else
		{
			RunNextChild();
		}
	}

	public virtual void Start() { }

	protected void UnRunComplete()
	{
		_childrenUnRunningCount--;
		if (_childrenUnRunningCount == 0)
		{
			if (unRunCompleteEvent != null)
				unRunCompleteEvent(this);
			if (parent)
				parent.UnRunComplete();
		}
		else if (_childrenUnRunningCount < 0)
			Debug.LogError("children unrunning shouldn't be negative", this);
	}

	protected virtual void FinalizeNode()
	{
		if (nodeEnabled)
			OnFinalize();
		// Observers are notified even for a disabled node; only OnFinalize is skipped.
		onFinalizedObserver.Notify();

		if (parent)
		{
			parent.ChildFinalized();
		}
	}

	protected void RunComplete()
	{
		RunComplete(true);
	}

	protected virtual void RunComplete(bool runChildren)
	{
		_isRunning = false;
		if (_unrunOnRunComplete)
		{
			_unrunOnRunComplete = false;
			UnRun();
			return;
		}
		if (runChildren && children.Length > 0)
		{
			RunNextChild();
		}
		else
		{
			FinalizeNode();
		}
	}

	private void RunNextChild()
	{
		children[_currentChildIndex].Run();
	}

	protected virtual void OnInitialize() { }

	protected virtual void OnRun() { RunComplete(); }

	protected virtual void OnFinalize() { }

	protected virtual bool OnCheckRunCondition() { return true; }

	protected virtual void OnUnRun()
	{
		UnRunComplete();
	}
}
