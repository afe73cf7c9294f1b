using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Finds components by an interface they implement, and checks a GameObject's Conditions.
/// </summary>
public static class GameObjectExtensions
{
	/// <summary>
	/// The first component on go that implements T, or null.
	/// </summary>
	public static T GetInterface<T>(this GameObject go) where T : class
	{
		foreach(Component c in go.GetComponents<Component>())
		{
			T t = c as T;
			if(t != null)
				return t;
		}
		return null;
	}

	/// <summary>
	/// Every component on go that implements T, in component order.
	/// </summary>
	public static T[] GetInterfaces<T>(this GameObject go) where T : class
	{
		List<T> found = new List<T>();
		AddInterfaces(go, found);
		return found.ToArray();
	}

	/// <summary>
	/// go's own components first, then each child's subtree, like GetComponentsInChildren.
	/// </summary>
	public static T[] GetInterfacesInChildren<T>(this GameObject go, bool includeInactive = false) where T : class
	{
		List<T> found = new List<T>();
		foreach(Component c in go.GetComponentsInChildren<Component>(includeInactive))
		{
			T t = c as T;
			if(t != null)
				found.Add(t);
		}
		return found.ToArray();
	}

	/// <summary>
	/// Direct children only, in sibling order; go itself and grandchildren are left out.
	/// </summary>
	public static T[] GetInterfacesInImmediateChildren<T>(this GameObject go) where T : class
	{
		List<T> found = new List<T>();
		foreach(Transform child in go.transform)
		{
			AddInterfaces(child.gameObject, found);
		}
		return found.ToArray();
	}

	/// <summary>
	/// Checks the Conditions on go (the conditions object) with param, as
	/// Conditional.CheckConditionsOnGameObject does.
	/// </summary>
	public static bool CheckConditionsOnGameObject(this GameObject go, object param)
	{
		return Conditional.CheckConditionsOnGameObject(go, param);
	}

	static void AddInterfaces<T>(GameObject go, List<T> found) where T : class
	{
		foreach(Component c in go.GetComponents<Component>())
		{
			T t = c as T;
			if(t != null)
				found.Add(t);
		}
	}
}
