/*
 * Stores val under key in the shared int data and succeeds.
 */
using UnityEngine;

namespace BTree {
public class SetIntLeaf : Behavior 
{
	public string key;
	public int val;
	
	protected override BTStatus BehaviorUpdate ()
	{
		_data.intData[key] = val;
		return BTStatus.Success;
	}
}
}
