/*
 * Passes when the target is strictly closer than the nav unit's stop-short distance, comparing the
 * squared length of the Vector2 difference; a distance of 1.5 becomes 2.25. With no target the
 * check fails.
 */
using UnityEngine;

public class WithinStopDistanceDecorator : CheckStateDecorator {
    private AITarget aiTarget;
    private NavUnit navUnit;

	protected override void OnStart ()
	{
		if (aiTransform)
		{
			aiTarget = aiTransform.GetComponent<AITarget>();
            navUnit = aiTransform.GetComponent<NavUnit>();
		}
		// Both components are needed; without either one the node disables itself.
		if (!aiTarget || !navUnit)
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
		
        if ((aiTarget.target.position.ToVector2() - transform.position.ToVector2()).sqrMagnitude < (navUnit.stopShortDistance * navUnit.stopShortDistance))
		{
			return true;
		}
		return false;
	}
}
