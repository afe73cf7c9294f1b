/*
 * Ticks the child only when CheckState agrees with not: not false requires true, and not true
 * requires false. With no child the check counts as success; a mismatch fails.
 */
using UnityEngine;
using BTree;

public abstract class CheckStateDecorator : Decorator 
{
	public bool not;

	protected override BTStatus BehaviorUpdate ()
	{
		bool val = CheckState();
		if ((!not && val) || (not && !val))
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

	protected abstract bool CheckState();
}
