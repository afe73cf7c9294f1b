/*
 * Transform helpers: logging with the object name, sending a message through a whole hierarchy,
 * distance and XZ-plane angle tests, and component and child lookups over immediate children or
 * the whole subtree.
 */
using UnityEngine;

public static class TransformExtensions 
{
	
	public static void print(this Transform transform, string s)
	{
		Debug.Log(transform.name + ": " + s);
	}
	
	/// <summary>
	/// Depth-first: each node gets the message before its children, and each child subtree finishes
	/// before the next sibling starts.
	/// </summary>
	public static void BroadcastMessageRecursively(this Transform transform, string methodName, object parameter, SendMessageOptions options)
	{
		transform.SendMessage(methodName, parameter, options);
		foreach(Transform t in transform)
		{
			BroadcastMessageRecursively(t, methodName, parameter, options);
		}
	}
	
	public static void BroadcastMessageRecursively(this Transform transform, string methodName, SendMessageOptions options)
	{
		transform.SendMessage(methodName, options);
		foreach(Transform t in transform)
		{
			BroadcastMessageRecursively(t, methodName, options);
		}
	}
	
	/// <summary>
	/// The callback runs once, after the whole broadcast has returned.
	/// </summary>
	public static void BroadcastMessageRecursivley(this Transform transform, string methodName, SendMessageOptions options, System.Action callback)
	{
		transform.BroadcastMessageRecursively(methodName, options);
		callback();
	}
	
	public static void BroadcastMessageRecursivley(this Transform transform, string methodName,object parameter, SendMessageOptions options, System.Action callback)
	{
		transform.BroadcastMessageRecursively(methodName, parameter, options);
		callback();
	}
	
	public static bool TargetWithinRadius(this Transform transform, Transform target, float radius)
	{
		 
		return transform.TargetWithinRadius(target.position, radius);
	}
	
	/// <summary>
	/// Compares squared distance with radius squared, avoiding a square root; a target 3 units away
	/// with radius 3 gives 9 &lt;= 9, so the boundary counts as within.
	/// </summary>
	public static bool TargetWithinRadius(this Transform transform, Vector3 target, float radius)
	{
		Vector3 temp = transform.position - target;
		if(Vector3.SqrMagnitude(temp) <= (radius * radius))
		{
			return true;
		}
		return false;
	}
	
	public static bool TargetWithinXZRadius(this Transform transform, Transform target, float radius)
	{
		return transform.TargetWithinXZRadius(target.position, radius);
	}
	
	/// <summary>
	/// Drops the y axis, so height differences are ignored; positions (0,0,0) and (3,10,4) are 5
	/// apart in XZ and fall within a radius of 5.
	/// </summary>
	public static bool TargetWithinXZRadius(this Transform transform, Vector3 target, float radius)
	{
		Vector2 v1 = new Vector2(transform.position.x, transform.position.z);
		Vector2 v2 = new Vector2(target.x, target.z);
		
		Vector2 temp = v2 - v1;
		if(Vector2.SqrMagnitude(temp) <= (radius * radius))
		{
			return true;
		}
		return false;
	
	}
	
	/// <summary>
	/// Unsigned angle in degrees, 0 to 180, between the flattened forward and the flattened
	/// direction to position; left and right turns give the same value.
	/// </summary>
	public static float LookAngleXZ(this Transform transform, Vector3 position)
	{
		Vector3 tForw = transform.forward;
		Vector3 look = position - transform.position;
		Vector2 tForw2 = new Vector2(tForw.x, tForw.z);
		Vector2 look2 = new Vector2(look.x, look.z);
		return Vector2.Angle(tForw2, look2);
		
	}
	
	/// <summary>
	/// Collects this transform's own components first, then each child's subtree in depth-first
	/// order.
	/// </summary>
	public static T[] GetComponentsInChildrenRursively<T>(this Transform transform) where T : Component
	{
		System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();
		
		list.AddRange(transform.GetComponents<T>());
		
		foreach(Transform t in transform)
		{
			if(t != transform)
				list.AddRange(t.GetComponentsInChildrenRursively<T>());
		}
		return list.ToArray();
	}

	/// <summary>
	/// Returns the first match in depth-first pre-order, checking this transform before its
	/// descendants.
	/// </summary>
	public static T GetComponentInChildrenRecursively<T>(this Transform transform) where T : Component
	{
		T c = transform.GetComponent<T>();
		if(c)
			return c;
		
		foreach(Transform t in transform)
		{
			if(t != transform)
			{
				T com = t.GetComponentInChildrenRecursively<T>();
				if(com)
					return com;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Only the first level below this transform is searched; this transform's own components are
	/// not included.
	/// </summary>
	public static T[] GetComponentsInImmediateChildren<T>(this Transform transform) where T : Component
	{
		System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();
		
		foreach(Transform t in transform)
		{
			list.AddRange(t.GetComponents<T>());
		}
		return list.ToArray();
	}

	public static T[] GetComponentsInOnlyImmediateChildren<T>(this Transform transform) where T : Component
	{
		System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();
		
		foreach(Transform t in transform)
		{
			if(t != transform)
				list.AddRange(t.GetComponents<T>());
		}
		return list.ToArray();
	}

	/// <summary>
	/// Stops at the first direct child that has a T, in child order; returns null when none does.
	/// </summary>
	public static T GetComponentInImmediateChildren<T>(this Transform transform) where T : Component
	{
		T comp = null;
		
		foreach(Transform t in transform)
		{
			comp = t.GetComponent<T>();
			if(comp != null)
				break;
		}
		return comp;
	}
	
	public static T GetComponentInOnlyImmediateChildren<T>(this Transform transform) where T : Component
	{
		T comp = null;
		
		foreach(Transform t in transform)
		{
			if(t != transform)
			{
				comp = t.GetComponent<T>();
				if(comp != null)
					break;
			}
		}
		return comp;
	}
	
	/// <summary>
	/// A transform counts as its own ancestor, so calling this with the same transform twice
	/// returns true.
	/// </summary>
	public static bool HasAncestor(this Transform transform, Transform other)
	{
		Transform par = transform;
		while(par)
		{
			if(par == other)
				return true;
			par = par.parent;
		}
		return false;
	}
	
	/// <summary>
	/// Unlike GetComponentInChildrenRecursively, this transform itself is skipped; each child is
	/// checked before its own descendants.
	/// </summary>
	public static T GetComponentInAllChildren<T>(this Transform transform) where T : Component
	{
		foreach(Transform t in transform)
		{
			T c = t.GetComponent<T>();
			if(c != null)
				return c;
			
			if(t != transform)
			{
				c = t.GetComponentInAllChildren<T>();
				if(c != null)
					return c;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Same order as GetComponentsInChildrenRursively, with this transform's own components first.
	/// </summary>
	public static T[] GetComponentsInAllChildren<T>(this Transform transform) where T : Component
	{
		System.Collections.Generic.List<T> foundList = new System.Collections.Generic.List<T>();
		
		foundList.AddRange(transform.GetComponents<T>());
		
		foreach(Transform t in transform)
		{
			foundList.AddRange(t.GetComponentsInAllChildren<T>());
		}
		
		return foundList.ToArray();
	}
	
	/// <summary>
	/// Copies the direct children in index order into a new array, so later reparenting does not
	/// change it.
	/// </summary>
	public static Transform[] GetChildren(this Transform transform)
	{
		Transform[] children = new Transform[transform.childCount];
		for(int i = 0; i < transform.childCount; i++)
		{
			children[i] = transform.GetChild(i);
		}
		return children;
	}
}
