/*
 * Reports Success whenever the child finishes, whether it succeeded or failed.
 */
using UnityEngine;

namespace BTree {
public class IgnoreFailure : Decorator {

	protected override BTStatus BehaviorUpdate ()
	{
		BTStatus value = child.Tick(_data);
		if (value != BTStatus.Running)
		{
			return BTStatus.Success;
		}
		return BTStatus.Running;
	}
}
}
