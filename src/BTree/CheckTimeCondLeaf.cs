/*
 * Measures seconds since the time stored under markedTimeDataKey, a key that matches
 * MarkTimeLeaf's default. A mark at 10 with the time now 13 gives 3 to compare. A missing mark
 * fails.
 */
using UnityEngine;

namespace BTree {
public class CheckTimeCondLeaf : Behavior 
{
	public CompareType compareType;
	public float timePassedThreshold;
	public string markedTimeDataKey = "MarkedTime";
	
	protected override BTStatus BehaviorUpdate ()
	{
		float val;
		if (_data.GetFloat(markedTimeDataKey, out val))
		{
			float time = Time.time - val;
			if (CompareHelper.Compare(time, timePassedThreshold, compareType))
			{
				return BTStatus.Success;
			}
		}
		return BTStatus.Failure;
	}
}
}
