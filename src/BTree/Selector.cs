/*
 * Tries children in order until one succeeds. On a failure it advances and calls itself again, so
 * several children can fail within a single tick. It fails once no child is left, and also when
 * there are none.
 */
using UnityEngine;

namespace BTree {
public class Selector : Composite {

	protected override BTStatus BehaviorUpdate ()
	{
		Behavior cur = currentChild;
		if (cur == null)
		{
			return BTStatus.Failure;
		}
		BTStatus status = cur.Tick(_data);
		if (status == BTStatus.Running)
		{
			return BTStatus.Running;
		}
		else if (status == BTStatus.Failure)
		{
			cur = NextChild();
			if (cur == null)
			{
				return BTStatus.Failure;
			}
			return BehaviorUpdate();
		}
		else if (status == BTStatus.Success)
		{
			return BTStatus.Success;
		}
		Debug.LogError("Unexpected Status");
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
