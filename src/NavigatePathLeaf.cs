/*
 * Behavior-tree leaf that reads a path from shared data and starts the NavUnit along it. It
 * reports Running until NavigationCallback fires, then Success or Failure from the result that
 * callback reports.
 */
using UnityEngine;
using System.Collections.Generic;
using BTree;

public class NavigatePathLeaf : Behavior
{
	public MovementType moveType = MovementType.Run;
	public string pathKey = "Path";
	public string aiMovementDataKey = "AIMovement";
	public string navUnitDataKey = "NavUnit";

	private NavUnit _navUnit;
	private AIMovement _aiMovement;

	private bool _moving = false;
	private bool _completionStatus = false;

	#region Behavior implementation

	protected override void OnIntialize ()
	{
		_navUnit = _data.GetObjectData<NavUnit>(navUnitDataKey);
		_aiMovement = _data.GetObjectData<AIMovement>(aiMovementDataKey);
		this.AssertNotNull(_navUnit, _aiMovement);

		_moving = false;

		IEnumerable<Vector3> path = _data.GetObjectData<IEnumerable<Vector3>>(pathKey);
		if (path != null) {
			// The move type is set before GoTo, so AIMovement uses it for the whole trip.
			_aiMovement.moveType = moveType;
			_moving = true;
			_navUnit.GoTo(path, NavigationCallback);
		}
		else {
			_moving = false;
			// Without a path, every update returns Failure until the leaf is initialized again.
			_completionStatus = false;
			Debug.LogError(this + " (NavigationPathLeaf) did not find a path in the data.", this);
		}
	}

	protected override BTStatus BehaviorUpdate ()
	{
		// _moving is cleared only by NavigationCallback, so the status returned here mirrors the
		// success flag that navigation reported.
		if(_moving == false)
			return _completionStatus ? BTStatus.Success : BTStatus.Failure;
		else
			return BTStatus.Running;

	}

	#endregion

	private void NavigationCallback(bool success) {
		_completionStatus = success;
		_moving = false;
	}
}
