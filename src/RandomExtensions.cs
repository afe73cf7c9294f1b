/*
 * Returns true with probability chance; a chance of 1 or more always succeeds.
 */
using UnityEngine;

public static class RandomExtensions 
{
	public static bool Roll(float chance)
	{
		if(Random.value <= chance)
			return true;
		
		return false;
	}
}
