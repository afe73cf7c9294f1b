/*
 * Succeeds when the int stored under key compares true against threshold; a missing key fails.
 */
using UnityEngine;

namespace BTree {
public class CheckIntCondLeaf : Behavior {
	public CompareType compareType;
	public int threshold;
	public string key;
	
	protected override BTStatus BehaviorUpdate ()
	{
		int val;
		if (_data.GetInt(key, out val))
		{
			if (CompareHelper.Compare(val, threshold, compareType))
			{
				return BTStatus.Success;
			}
		}
		return BTStatus.Failure;
	}
}
}
