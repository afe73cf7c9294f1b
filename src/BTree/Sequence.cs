/*
 * Runs children in order, recursing within the same tick after each success. The first failure
 * fails the sequence, and running out of children, or having none, succeeds.
 */
using UnityEngine;

namespace BTree {
public class Sequence : Composite {

	protected override BTStatus BehaviorUpdate ()
	{
		Behavior cur = currentChild;
		if (cur == null)
		{
			return BTStatus.Success;
		}
		BTStatus status = cur.Tick(_data);
		if (status == BTStatus.Running)
		{
			return BTStatus.Running;
		}
		else if (status == BTStatus.Success)
		{
			cur = NextChild();
			if (cur == null)
			{
				return BTStatus.Success;
			}
			return BehaviorUpdate();
		}
		else if (status == BTStatus.Failure)
		{
			return BTStatus.Failure;
		}
		Debug.LogError("Unexpected Status");
		return BTStatus.Failure;
	}
}
}
