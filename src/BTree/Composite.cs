/*
 * Three composites that tick several children within one update. Parallel ticks every unfinished
 * child each frame and counts the results. The other two restart from the first child on each
 * update: ParallelSequence stops at the first running or failed child, and ParallelSelector stops
 * at the first running or successful one.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BTree {
public class Parallel : Composite {
	private List<Behavior> toRun = new List<Behavior>();
	private int _successCount = 0;
	private int _failCount = 0;
	[Tooltip("Will stop the node early if the amount of failures or successes reach the desired amount")]
	public bool allowEarlyTermination;
	
	public int failuresToFail = 1;
	public int successesToSucceed = -1;
	
	protected override BTStatus BehaviorUpdate ()
	{
		// Takes a snapshot because finished children are removed from toRun during the loop.
		Behavior[] children = toRun.ToArray();
		foreach (var child in children)
		{
			BTStatus status = child.Tick (_data);
			if (status != BTStatus.Running)
			{
				toRun.Remove(child);
				if (status == BTStatus.Success)
				{
					_successCount++;
					if (allowEarlyTermination && _successCount >= successesToSucceed)
					{
						TerminateRunningChildren();
						return BTStatus.Success;
					}
				}
				else if (status == BTStatus.Failure)
				{
					_failCount++;
					if (allowEarlyTermination && _failCount >= failuresToFail)
					{
						TerminateRunningChildren();
						return BTStatus.Failure;
					}
				}
				else
				{
					Debug.LogError("Parallel: Unexpected behavior state");
				}
			}
		}
		// An empty snapshot means every child had finished by the previous tick, so the overall
		// result comes one tick after the last child ends. With early termination off, one failure
		// with failuresToFail 1 still fails here.
		if (children.Length == 0)
		{
			if (_failCount >= failuresToFail)
			{
				return BTStatus.Failure;
			}
			return BTStatus.Success;
		}
		return BTStatus.Running;
	}
	
	protected override void OnIntialize ()
	{
		toRun.AddRange(children);
		_successCount = 0;
		_failCount = 0;
		// A negative threshold becomes the child count and stays in the field, so with three
		// children -1 means all three.
		if (failuresToFail < 0)
		{
			failuresToFail = children.Count;
		}
		if (successesToSucceed < 0)
		{
			successesToSucceed = children.Count;
		}
	}

	protected override void OnTerminate ()
	{
		foreach (Behavior child in toRun)
		{
			child.Terminate();
		}
		toRun.Clear();
	}
}

public class ParallelSequence : Composite {
	protected override BTStatus BehaviorUpdate ()
	{
		ResetChildIndex();
		foreach (var child in children)
		{
			BTStatus result = child.Tick (_data);
			// Children that already succeeded are ticked again on each update, starting fresh runs
			// because their status was reset.
			if (result == BTStatus.Failure)
			{
				TerminateRunningChildren();
				return BTStatus.Failure;
			}
			else if (result == BTStatus.Running)
			{
				return BTStatus.Running;
			}
		}
		return BTStatus.Success;
	}
}

public class ParallelSelector : Composite {
	protected override BTStatus BehaviorUpdate ()
	{
		ResetChildIndex();
		foreach (var child in children)
		{
			BTStatus result = child.Tick (_data);
			if (result == BTStatus.Running || result == BTStatus.Success)
			{
				TerminateOtherRunningChildren(child);
				return result;
			}
		}
		return BTStatus.Failure;
	}

	void TerminateOtherRunningChildren (Behavior runningChild)
	{
		bool pastRunningChild = false;
		foreach (var child in children)
		{
			if (pastRunningChild && child.status == BTStatus.Running)
			{
				child.Terminate();
			}
			if (child == runningChild)
			{
				pastRunningChild = true;
			}
		}
	}
}
}
