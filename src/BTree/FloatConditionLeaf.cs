/*
 * Compares the float under key with threshold and succeeds when the comparison is true; fails when
 * there is no data yet or no such key.
 */
using UnityEngine;

namespace BTree {
public class FloatConditionLeaf : Behavior {
	public CompareType compareType;
	public float threshold;
	public string key;
	
	protected override BTStatus BehaviorUpdate ()
	{
		float val;
		if (_data != null && _data.GetFloat(key, out val))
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
