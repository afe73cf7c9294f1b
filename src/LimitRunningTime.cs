/*
 * Ticks the child until the timer's random limit passes, then terminates the child and returns
 * returnValOnTimeUp.
 */
using UnityEngine;
using BTree;

public class LimitRunningTime : Timer 
{
	public BTStatus returnValOnTimeUp = BTStatus.Success;

	protected override BTStatus BehaviorUpdate ()
	{
		if (Time.time > _endTime)
		{
			if (child)
			{
				child.Terminate();
				return returnValOnTimeUp;
			}
		}
		else
		{
			return child.Tick(_data);
		}

		return BTStatus.Success;
	}
}
