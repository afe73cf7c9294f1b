/*
 * Rolls once when a run starts. On a hit the child is ticked for the whole run, or the run
 * succeeds when there is no child; otherwise the run fails.
 */
using UnityEngine;

namespace BTree {
public class ChanceDecorator : Decorator 
{
	[Range(0,1)]
	public float chance = .5f;
	private BTStatus _tmpStatus;
	
	protected override BTStatus BehaviorUpdate ()
	{
		if (_tmpStatus == BTStatus.Running)
		{
			if (child)
			{
				return child.Tick(_data);
			}
			else
			{
				return BTStatus.Success;
			}
		}
		return BTStatus.Failure;
	}

	protected override void OnIntialize ()
	{
		if (RandomExtensions.Roll(chance))
		{
			_tmpStatus = BTStatus.Running;
		}else
		{
			_tmpStatus = BTStatus.Failure;
		}
	}
}
}
