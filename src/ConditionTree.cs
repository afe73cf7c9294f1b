using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A tree of child transforms. Traverse walks down from this object and collects every node, branch
/// or leaf, whose Conditions pass; a node that fails is left out together with all below it. This
/// object itself is never part of the result.
/// </summary>
public class ConditionTree : MonoBehaviour
{
	public Transform[] Traverse()
	{
		return Traverse(null);
	}

	/// <summary>
	/// param is passed to every Condition checked. Nodes come in depth-first order.
	/// </summary>
	public Transform[] Traverse(object param)
	{
		List<Transform> nodes = new List<Transform>();
		TraverseChildren(transform, param, nodes);
		return nodes.ToArray();
	}

	public T[] Traverse<T>() where T : Component
	{
		return Traverse<T>(null);
	}

	/// <summary>
	/// Only the passing nodes that have a T, one T for each such node.
	/// </summary>
	public T[] Traverse<T>(object param) where T : Component
	{
		List<T> found = new List<T>();
		foreach(Transform node in Traverse(param))
		{
			T t = node.GetComponent<T>();
			if(t != null)
				found.Add(t);
		}
		return found.ToArray();
	}

	void TraverseChildren(Transform parent, object param, List<Transform> nodes)
	{
		foreach(Transform child in parent)
		{
			if(Conditional.CheckConditionsOnGameObject(child.gameObject, param))
			{
				nodes.Add(child);
				TraverseChildren(child, param, nodes);
			}
		}
	}
}
