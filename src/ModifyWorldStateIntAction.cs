/*
 * Adds an amount to the world-state integers under keys. When useIntParameter is set, an int
 * parameter replaces additional.
 */
using UnityEngine;

public class ModifyWorldStateIntAction : SetWorldStateAction
{
	public bool useIntParameter;
	public int additional = 1;

	public override void DoAction(object o)
	{
		int add = additional;
		if (useIntParameter && o is int)
		{
			add = (int)o;
		}
		WorldState.instance.ModifyInt(keys, add);
	}
}
