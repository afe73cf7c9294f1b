/*
 * Returns returnStatus on every tick without ticking anything else.
 */
using UnityEngine;
using BTree;

public class ReturnStatusDecorator : Behavior 
{
	public BTStatus returnStatus = BTStatus.Success;

	protected override BTStatus BehaviorUpdate ()
	{
		return returnStatus;
	}
}
