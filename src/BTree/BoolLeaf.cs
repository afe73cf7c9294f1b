/*
 * Finishes immediately with Success or Failure according to returnVal.
 */
using UnityEngine;

namespace BTree {
public class BoolLeaf : Behavior {
	public bool returnVal = true;

	protected override BTStatus BehaviorUpdate ()
	{
		if (returnVal)
		{
			return BTStatus.Success;
		}
		return BTStatus.Failure;
	}
}
}
