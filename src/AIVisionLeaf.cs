/*
 * Each tick asks the AI's vision for a sighting; when one comes back, the seen object becomes the
 * target and the sighting is passed to the AI's target component. The target stays unchanged when
 * nothing is seen, and the tick always succeeds.
 */
using UnityEngine;
using BTree;

public class AIVisionLeaf : TargetLeaf 
{
	private AIVision aiVision;
    private AITarget aiTarget;

	protected override BTStatus BehaviorUpdate ()
	{
        AIObjectSighting sighting;

		if (aiVision.Look(out sighting))
        {
            target = sighting.visible.transform;
            if (aiTarget)
            {
                aiTarget.ReportSighting(sighting);
            }
        }
		return BTStatus.Success;
	}
	
	protected override void OnStart ()
	{
		if (aiTransform)
		{
            aiTarget = aiTransform.GetComponent<AITarget>();
			aiVision = aiTransform.GetComponent<AIVision>();
		}
		if (!aiTarget || !aiVision)
		{
			Disable();
			Debug.LogError(name + ": Disabling because can't find required references");
		}
	}
}
