/*
 * Keeps ticking its child and stays Running. A finished child resets itself, so each later tick
 * begins a new child run.
 */
using UnityEngine;

namespace BTree {
public class Loop : Decorator {
	public int iterations = -1;
	private int _iterationCount;
	public bool breakOnFail;
	public bool breakOnSuccess;
	public bool lastIterationReturnStatus = true;
	public bool returnLastChildStatus;

	protected override BTStatus BehaviorUpdate ()
	{
		BTStatus curStatus = child.Tick (_data);	
		if (breakOnFail && curStatus == BTStatus.Failure)
		{
			return BTStatus.Failure;
		}
		if (breakOnSuccess && curStatus == BTStatus.Success)
		{
			return BTStatus.Success;
		}
		// iterations counts ticks of this node, including ticks where the child is still running.
		// A value of -1 loops forever, and 3 ends on the third tick.
		if (iterations > -1)
		{
			_iterationCount++;
			if (_iterationCount >= iterations)
			{
				if (returnLastChildStatus)
				{
					return curStatus;
				}
				return lastIterationReturnStatus ?  BTStatus.Success : BTStatus.Failure;
			}
		}
		return BTStatus.Running;
	}

	protected override void OnIntialize ()
	{
		_iterationCount = 0;
	}
}
}
