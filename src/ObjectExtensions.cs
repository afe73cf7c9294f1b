/*
 * Resolves a component from any object: the object itself if it is already a T, otherwise a
 * component looked up on its GameObject, optionally searching parents or children first.
 * GetGameObject supplies that GameObject and yields null for other kinds of object, which then
 * resolve to null.
 */
using UnityEngine;

public static class ObjectExtensions 
{
	public static T GetOrFindComponent<T> (this object obj, bool searchParents, bool searchChildren) where T : Component
	{
		T t = obj as T;
		if(t != null)
			return t;

		GameObject go = obj.GetGameObject();

		if(go != null)
		{
			T newComponent = null;
			if(searchParents)
			{
				newComponent = go.GetComponentInParent<T>();
			}
			
			// Children are searched only when the parent search found nothing, so with both flags
			// set a match above wins.
			if(searchChildren && newComponent == null)
			{
				newComponent = go.GetComponentInChildren<T>();
			}

			if(newComponent == null)
			{
				newComponent = go.GetComponent<T>();
			}
			
			return newComponent;
		}
		
		return null;
	}

	public static T GetOrFindComponent<T>(this object obj) where T : Component
	{
		return GetOrFindComponent<T>(obj, false, false);
	}
	
	public static T GetOrFindComponentInParents<T>(this object obj) where T : Component
	{
		return GetOrFindComponent<T>(obj, true, false);
	}
	
	public static T GetOrFindComponentInChildren<T>(this object obj) where T : Component
	{
		return GetOrFindComponent<T>(obj, false, true);
	}

	/// <summary>
	/// obj itself when it is a GameObject, the GameObject of a Component, otherwise null.
	/// </summary>
	public static GameObject GetGameObject(this object obj)
	{
		GameObject go = obj as GameObject;
		if(go != null)
			return go;

		Component component = obj as Component;
		if(component != null)
			return component.gameObject;

		return null;
	}
}
