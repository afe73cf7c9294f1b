/*
 * While open, ticks the child, or succeeds when there is none; when closed, it fails.
 */
using UnityEngine;
using BTree;

public class GateDecorator : Decorator 
{
	public bool open;

	protected override BTStatus BehaviorUpdate ()
	{
		if (open)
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
}
