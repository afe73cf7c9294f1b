/*
 * Returns returnVal until the timer expires, then ticks the child and restarts the timer once the
 * child finishes.
 */
using UnityEngine;
using BTree;

public class TimedGateDecorator : Timer {
	[Tooltip("Returned while the timer is not yet up")]
	public BTStatus returnVal = BTStatus.Failure;
	public bool prewarm;
	
	protected override BTStatus BehaviorUpdate ()
	{
		if (Time.time > _endTime && child)
		{
			BTStatus result = child.Tick(_data);
			if (result != BTStatus.Running)
			{
				ResetEndTime();
			}
			return result;
		}else
		{
			return returnVal;
		}
	}

	/// <summary>
	/// Left empty so that the timer is not restarted on each run.
	/// </summary>
	protected override void OnIntialize ()
	{
		
	}

	protected override void Start ()
	{
		base.Start ();
		if (!prewarm)
		{
			ResetEndTime();
		}
	}
}
