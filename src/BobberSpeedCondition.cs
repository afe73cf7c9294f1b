/*
 * Passes when the current fish catcher's velocity magnitude satisfies compareType against
 * threshold. It fails when there is no catcher.
 */
using UnityEngine;

public class BobberSpeedCondition : Condition {
    public CompareType compareType;
    public float threshold;

    public override bool OnCheckCondition(object o)
    {
        FishCatcher fc = FishingMaster.instance.currentFishCatcher;
        if (fc){
            // Logs a message on each pass.
            if (CompareHelper.Compare(fc.velocity.magnitude, threshold, compareType)) {
                MonoBehaviour.print("bobber speed condition passed");
                return true;
            }
        }
        return false;
    }
}
