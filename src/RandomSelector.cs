/*
 * Picks one child at random when each run starts, then relays that child's results.
 */
using UnityEngine;
using BTree;

public class RandomSelector : Composite {
	protected override BTStatus BehaviorUpdate ()
	{
		return currentChild.Tick (_data);
	}

	protected override void OnIntialize ()
	{
		base.OnIntialize ();
		_currentChildIndex = Random.Range(0, children.Count);
	}
}
