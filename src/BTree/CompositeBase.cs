using UnityEngine;
using System.Collections.Generic;

namespace BTree {
/// <summary>
/// Base of behaviors with several children: the Behaviors on its immediate child GameObjects, in
/// order, found in Awake. Each run starts again from the first child.
/// </summary>
public abstract class Composite : Behavior {
	protected List<Behavior> children = new List<Behavior>();
	protected int _currentChildIndex;

	/// <summary>
	/// Null once the index is past the last child, or when there are no children.
	/// </summary>
	protected Behavior currentChild
	{
		get
		{
			if (_currentChildIndex >= 0 && _currentChildIndex < children.Count)
			{
				return children[_currentChildIndex];
			}
			return null;
		}
	}

	public override void InitialStart (Transform t)
	{
		base.InitialStart (t);
		// Children are started with the same root transform, as a Decorator does.
		foreach (Behavior child in children)
		{
			child.InitialStart(t);
		}
	}

	/// <summary>
	/// Moves on to the next child and returns it, or null when there is none.
	/// </summary>
	protected Behavior NextChild ()
	{
		_currentChildIndex++;
		return currentChild;
	}

	protected void ResetChildIndex ()
	{
		_currentChildIndex = 0;
	}

	protected void TerminateRunningChildren ()
	{
		foreach (Behavior child in children)
		{
			if (child.status == BTStatus.Running)
			{
				child.Terminate();
			}
		}
	}

	protected override void OnIntialize ()
	{
		ResetChildIndex();
	}

	protected override void OnTerminate ()
	{
		TerminateRunningChildren();
	}

	protected override void OnAwake ()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Behavior child = transform.GetChild(i).GetComponent<Behavior>();
			if (child)
			{
				children.Add(child);
			}
		}
	}
}
}
