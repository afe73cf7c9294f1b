/*
 * Holds a target transform and raises targetSet when a non-null one is assigned; clearing the
 * target raises nothing.
 */
using UnityEngine;
using System;

public class TargetLeaf : BTree.Behavior {
	
	private Transform _target;
	public event Action<Transform> targetSet;
	public Transform target
	{
		get {
			return _target;
		}
		set {
			_target = value;
			if (_target != null && targetSet != null)
			{
				if (targetSet != null)
				{
					targetSet(_target);
				}
			}
		}
	}
}
