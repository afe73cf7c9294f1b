/*
 * Prints debugString and succeeds, or fails without printing when succeed is off.
 */
using UnityEngine;
using BTree;

public class DebugLeaf : Behavior 
{
	public string debugString;
	public bool succeed = true;

	protected override BTStatus BehaviorUpdate ()
	{
		if (succeed)
		{
			print("DEBUG LEAF: " + debugString);
			return BTStatus.Success;
		}
		return BTStatus.Failure;
	}
}
