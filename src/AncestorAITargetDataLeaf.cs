/*
 * Behavior-tree leaf that searches this transform and its ancestors for an AITarget and stores it
 * in shared data under dataKey. It fails if nothing is found or there is no data.
 */
using UnityEngine;
using BTree;

public class AncestorAITargetDataLeaf : Behavior {
	public string dataKey = "AITarget";

	#region Behavior implementation
	
	protected override BTStatus BehaviorUpdate () {
		if (_data != null) {
			AITarget aiTargetScript = transform.GetComponentInAncestors<AITarget>();
			if (aiTargetScript) {
				_data.objectData[dataKey] = aiTargetScript;
				print ("added ai target to data");
				return BTStatus.Success;
			}
		}
		print ("failed to add ai target to data");
		return BTStatus.Failure;
	}
	
	#endregion
}
