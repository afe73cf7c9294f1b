/*
 * Passes when the target's squared distance from this node's transform compares true with distance
 * squared, so distance 2 checks against 4 without a square root. With no target the check fails.
 */
using UnityEngine;

public class DistanceToTargetDecorator : CheckStateDecorator 
{
    private AITarget aiTarget;
	public float distance = 2f;
	public CompareType compareType;
	
	protected override void OnStart ()
	{
		if (aiTransform)
		{
			aiTarget = aiTransform.GetComponent<AITarget>();
		}
		if (!aiTarget)
		{
			Disable();
			Debug.LogError(name + ": Disabling because can't find required references");
		}
	}
	
	protected override bool CheckState()
	{
		if (!aiTarget.hasTarget)
		{
			return false;
		}

        if (CompareHelper.Compare((aiTarget.target.position - transform.position).sqrMagnitude, distance * distance, compareType))
		{
			return true;
		}
		return false;
	}
}
