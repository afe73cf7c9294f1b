/*
 * Stays Running until a random delay, counted from the start of its run, has passed, then ticks
 * the child. Limits of 15 and 45 put the end 15 to 45 seconds later.
 */
using UnityEngine;

namespace BTree {
public class Timer : Decorator {
	public float minSeconds = 15f;
	public float maxSeconds = 45f;
	protected float _endTime;
	
	protected override BTStatus BehaviorUpdate ()
	{
		if (Time.time > _endTime)
		{
			if (child)
			{
				return child.Tick(_data);
			}
			return BTStatus.Success;
		}else
		{
			return BTStatus.Running;
		}
	}

	protected override void OnIntialize ()
	{
		ResetEndTime();
	}

	protected void ResetEndTime()
	{
		_endTime = Time.time + Random.Range(minSeconds, maxSeconds);
	}

	protected override void Start()
	{
		base.Start ();
		minSeconds = minSeconds > maxSeconds ? maxSeconds : minSeconds;
	}
}
}
