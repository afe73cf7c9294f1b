/*
 * Passes when the AI's target component reports a target. Without that component the node disables
 * itself and fails.
 */
using UnityEngine;

public class HaveAITargetDecorator : CheckStateDecorator {
    private AITarget aiTarget;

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
		if (aiTarget.hasTarget)
		{
			return true;
		}
		return false;
	}
}
