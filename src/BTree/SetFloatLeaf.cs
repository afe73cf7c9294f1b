/*
 * Writes val under key, overwriting any earlier value, and always succeeds.
 */
using UnityEngine;

namespace BTree {
public class SetFloatLeaf : Behavior 
{
	public string key;
	public float val;
	
	protected override BTStatus BehaviorUpdate ()
	{
		if (_data != null)
		{
			_data.floatData[key] = val;
		}
		return BTStatus.Success;
	}
}
}
