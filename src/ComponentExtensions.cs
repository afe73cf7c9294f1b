/*
 * Component lookups beyond Unity's built-ins: searching up the parent chain, collecting components
 * on siblings, and logging when a passed reference is null.
 */
using UnityEngine;

public static class ComponentExtensions 
{
	
	/// <summary>
	/// Starts at the component's own transform, so a match on its own GameObject wins; returns null
	/// if no ancestor has one.
	/// </summary>
	public static T GetComponentInAncestors<T>(this Component component) where T : Component
	{
		Transform par = component.transform;
		
		while(par)
		{
			T c = par.GetComponent<T>();
			if(c != null)
				return c;
		
			par = par.parent;
		}
		
		return null;
	}
	
	public static T[] GetComponentsInAncestors<T>(this Component component) where T : Component
	{
		Transform par = component.transform;
		System.Collections.Generic.List<T> foundList = new System.Collections.Generic.List<T>();
		while(par)
		{
			foundList.AddRange(par.GetComponents<T>());
			
			par = par.parent;
		}
		
		return foundList.ToArray();
	}
	
	public static T[] GetBrotherComponents<T>(this Component component) where T : Component
	{
		System.Collections.Generic.List<T> foundList = new System.Collections.Generic.List<T>();
		if(component.transform.parent)
		{
			// Every child of the parent is visited, including this component's own GameObject, so
			// only the calling component itself is left out.
			foreach(Transform t in component.transform.parent)
			{
				T[] c = t.GetComponents<T>();
				foreach(T comp in c)
				{
					if(comp != component)
						foundList.Add(comp);
				}
			}
		}
		
		return foundList.ToArray();
	}
	
	public static bool AssertNotNull(this Component component, params object[] obj)
	{
		if(obj == null)
			return true;
		
		for(int i = 0; i < obj.Length; i++)
		{
			// Stops at the first null entry, so at most one error is logged per call.
			if(obj[i] == null)
			{
				Debug.LogError ("Object was wrongfully null in component " + component.name + " of type " + component.GetType(), component);
				return false;
			}
		}
		return true;
	}
}
