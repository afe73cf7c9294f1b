/*
 * Fails for the first maxCount ticks, then ticks the child. With maxCount 3, tick 4 passes, and
 * loopCount makes ticks 5 to 7 fail again.
 */
using UnityEngine;

namespace BTree {
public class Counter : Decorator {
	public int maxCount;
	private int _count;
	public bool loopCount;

	protected override BTStatus BehaviorUpdate ()
	{
		_count++;
		if (_count > maxCount)
		{
			if (loopCount)
			{
				_count = 0;
			}
			if (child)
			{
				return child.Tick(_data);
			}
			return BTStatus.Success;
		}
		return BTStatus.Failure;
	}
}
}
