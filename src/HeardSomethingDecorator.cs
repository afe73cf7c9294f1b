/*
 * Passes when the AI has a last heard sound and either anySound is set or the sound's type equals
 * soundType; if nothing was heard it fails. The hearing component is required.
 */
using UnityEngine;

public class HeardSomethingDecorator : CheckStateDecorator {
    private AIHearing aiHearing;
	public bool anySound;
	public AISoundType soundType;

	protected override void OnStart ()
	{
		if (aiTransform)
		{
			aiHearing = aiTransform.GetComponent<AIHearing>();
		}
		if (!aiHearing)
		{
			Disable();
			Debug.LogError(name + ": Disabling because can't find required references");
		}
	}

	protected override bool CheckState()
	{
		if (aiHearing.lastHeardSound != null)
		{
			if (anySound)
			{
				return true;
			}
			else if (aiHearing.lastHeardSound.type == soundType)
			{
				return true;
			}
			return false;
		}
		return false;
	}
}
