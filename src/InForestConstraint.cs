/*
 * A constraint that every placement meets, as it always returns true.
 */
using UnityEngine;

public class InForestConstraint : IslandGenAddonConstraint 
{
	public override bool MeetsConstraint () 
	{
		return true;
	}
}
