/*
 * Vector3 helpers: squared distance, projection onto the XZ plane as a Vector2 whose y holds z,
 * and checks for NaN or infinite components.
 */
using UnityEngine;

public static class Vector3Extentions {
	
	public static float SqareDistance(this Vector3 v1, Vector3 pos)
	{
		return (pos - v1).sqrMagnitude;
	}
	
	public static Vector2 ToVector2(this Vector3 v)
	{
		return new Vector2(v.x, v.z);
	}
	
	public static bool IsNaN(this Vector3 v)
	{
		if(float.IsNaN(v.x) || float.IsNaN(v.y) || float.IsNaN(v.z))
			return true;
		
		return false;
	}
	
	public static bool HasInfiniteComponent(this Vector3 v)
	{
		if(float.IsInfinity(v.x) || float.IsInfinity(v.y) || float.IsInfinity(v.z))
			return true;
		return false;
	}
}
