/*
 * Instantiates subtreePrefab as a child before the base Awake picks the first child, so with no
 * other children the copy is what gets ticked.
 */
using UnityEngine;

namespace BTree {
public class Subtree : Decorator {
	public GameObject subtreePrefab;

	protected override void OnAwake ()
	{
		if (subtreePrefab != null)
		{
			GameObject instance = Instantiate(subtreePrefab, transform.position, transform.rotation) as GameObject;
			instance.transform.parent = transform;
		}

		base.OnAwake ();
	}

	protected override BTStatus BehaviorUpdate ()
	{
		if (child)
		{
			return child.Tick(_data);
		}else
		{
			return BTStatus.Failure;
		}
	}
}
}
