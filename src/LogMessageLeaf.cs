/*
 * Behavior-tree leaf that writes its message to the Unity log, as an error or plain message, and
 * always succeeds.
 */
using UnityEngine;
using BTree;

public class LogMessageLeaf : Behavior {
	public string message;
	public bool isError = false;

	#region Behavior implementation

	protected override BTStatus BehaviorUpdate ()
	{
		if (isError) {
			Debug.LogError(message, this);
		} else {
			Debug.Log(message, this);
		}

		return BTStatus.Success;
	}

	#endregion
}
