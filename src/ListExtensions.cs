/*
 * Picks a uniformly random list element, or the type's default value for an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ListExtensions {

	public static T SelectRandom<T>(this List<T> list)
	{
		if(list.Count < 1)
			return default(T);
		int rand = Random.Range(0, list.Count);
		
		return list[rand];
	}
}
