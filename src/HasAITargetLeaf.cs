/*
 * Behavior-tree leaf that succeeds when the AITarget stored in shared data has a target, or when
 * it has none if not is set.
 */
using UnityEngine;
using BTree;

public class HasAITargetLeaf : Behavior {
	public bool not = false;
	public string aiTargetDataKey = "AITarget";

	#region Behavior implementation
	
	protected override BTStatus BehaviorUpdate ()
	{
		AITarget aiTarget = _data.GetObjectData<AITarget>(aiTargetDataKey);
		if (!aiTarget) {
			Debug.LogError (name + "HasAITargetLeaf did not find an AITarget script reference.", this);
			return BTStatus.Failure;
		}
		
		// XOR with not inverts the test: a unit with a target and not set to true returns Failure.
		return (aiTarget.hasTarget ^ not) ? BTStatus.Success : BTStatus.Failure;
	}
	
	#endregion
	

}
