/*
 * Lets only one node per resourceKey tick its child at a time, using a static table shared by
 * every instance. Other nodes fail until the holder's run ends and OnTerminate frees the key.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BTree {
public class ResourceControl : Decorator {
	private static Dictionary<string, Behavior> resources = new Dictionary<string, Behavior>();
	public string resourceKey;

	protected override BTStatus BehaviorUpdate ()
	{
		if (!resources.ContainsKey(resourceKey))
		{
			resources[resourceKey] = this;
		}else if (resources[resourceKey] != this)
		{
			return BTStatus.Failure;
		}
		BTStatus val = child.Tick(_data);
		return val;
	}

	protected override void OnTerminate ()
	{
		if (resources.ContainsKey(resourceKey) && resources[resourceKey] == this)
		{
			resources.Remove(resourceKey);
		}
	}
}
}
