/*
 * Stores the current time under dataKey for later elapsed-time checks.
 */
using UnityEngine;

public class MarkTimeLeaf : BTree.Behavior 
{
	public string dataKey = "MarkedTime";

	protected override BTree.BTStatus BehaviorUpdate ()
	{
		_data.floatData[dataKey] = Time.time;
		return BTree.BTStatus.Success;
	}
}
