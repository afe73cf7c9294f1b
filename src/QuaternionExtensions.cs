/*
 * Reports whether any of a quaternion's four components is NaN.
 */
using UnityEngine;

public static class QuaternionExtensions 
{
	public static bool IsNaN(this Quaternion q)
	{
		if(float.IsNaN(q.x) || float.IsNaN(q.y) || float.IsNaN(q.z) || float.IsNaN(q.w))
			return true;
		
		return false;
	}
}
