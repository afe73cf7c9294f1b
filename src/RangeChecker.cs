using System;
using UnityEngine;

/// <summary>
/// Checks every few frames whether a target is within range of an origin, and calls inRange when it
/// comes within range and outOfRange when it leaves. Added and set up from code through Initialize.
/// </summary>
public class RangeChecker : MonoBehaviour
{
	Transform _target;
	Transform _origin;
	float _sqrRange;
	int _frameInterval;
	Action _inRange;
	Action _outOfRange;

	/// <summary>
	/// The target starts out counted as out of range, so the first check inside range calls inRange.
	/// </summary>
	bool _isInRange;
	int _framesSinceCheck;

	/// <summary>
	/// frameInterval is the number of frames between checks.
	/// </summary>
	public void Initialize(Transform target, Transform origin, float range, int frameInterval, Action inRange, Action outOfRange)
	{
		_target = target;
		_origin = origin;
		_sqrRange = range * range;
		_frameInterval = frameInterval;
		_inRange = inRange;
		_outOfRange = outOfRange;
		_isInRange = false;
		_framesSinceCheck = frameInterval;
	}

	void Update()
	{
		if(!_target || !_origin)
			return;

		_framesSinceCheck++;
		if(_framesSinceCheck < _frameInterval)
			return;
		_framesSinceCheck = 0;

		bool inRange = (_target.position - _origin.position).sqrMagnitude <= _sqrRange;
		if(inRange == _isInRange)
			return;

		_isInRange = inRange;
		if(inRange)
		{
			if(_inRange != null)
				_inRange();
		}
		else if(_outOfRange != null)
		{
			_outOfRange();
		}
	}
}
