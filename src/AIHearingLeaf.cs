/*
 * Each tick, points the inherited target at the source of the AI's most recently heard sound, or
 * clears it when nothing was heard; the tick succeeds either way.
 */
using UnityEngine;
using BTree;

public class AIHearingLeaf : TargetLeaf 
{
	public bool dbg;
    private AIHearing _hearing;

	protected override BTStatus BehaviorUpdate ()
	{
        AISound sound = _hearing.lastHeardSound;
        if (sound != null)
		{
            target = sound.transform;
            return BTStatus.Success;
		}
		target = null;
		return BTStatus.Success;
	}

	protected override void OnStart ()
	{
		if (aiTransform)
		{
            _hearing = aiTransform.GetComponent<AIHearing>();
		}
        if (!_hearing)
		{
			Disable();
			Debug.LogError(name + ": Disabling because can't find required references");
		}
	}
}
