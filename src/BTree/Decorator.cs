/*
 * Wraps the Behavior on its first transform child, found at Awake, and passes the AI root
 * transform down to it.
 */
using UnityEngine;

namespace BTree {
public abstract class Decorator : Behavior {
	protected Behavior child;
	
	public override void InitialStart (Transform t)
	{
		base.InitialStart (t);
		if (child)
		{
			child.InitialStart(t);
		}
	}
	protected override void OnAwake ()
	{
		if (transform.childCount > 0)
		{
			child = transform.GetChild(0).GetComponent<Behavior>();
		}
	}
}
}
