/*
 * Succeeds when the float stored under key compares true against threshold; a missing key fails.
 */
using UnityEngine;

namespace BTree {
public class CheckFloatCondLeaf : Behavior {
	public CompareType compareType;
	public float threshold;
	public string key;
	
	protected override BTStatus BehaviorUpdate ()
	{
		float val;
		if (_data.GetFloat(key, out val))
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
