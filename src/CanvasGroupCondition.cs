/*
 * Tests a CanvasGroup's alpha, interactable and blocksRaycasts values against configured targets.
 * Each test runs only when its check flag is set, and the first enabled test that fails ends the
 * check with false.
 */
using UnityEngine;

public class CanvasGroupCondition : Condition
{
    public CanvasGroup group;
    public bool checkAlpha;
    public bool checkInteractable;
    public bool checkBlocksRaycast;

    public CompareType alphaCompareType;
    public float alphaThreshold;
    public bool interactableState;
    public bool blockRaycastState;

    public override bool OnCheckCondition(object o)
    {
        // A missing group fails even when no tests are enabled.
        if (group == null) return false;

        if (checkAlpha && !CheckAlpha())
        {
            return false;
        }

        if (checkInteractable && group.interactable != interactableState)
        {
            return false;
        }

        if (checkBlocksRaycast && group.blocksRaycasts != blockRaycastState)
        {
            return false;
        }

        // With every flag off, any assigned group passes.
        return true;
    }

    bool CheckAlpha()
    {
        return CompareHelper.Compare(group.alpha, alphaThreshold, alphaCompareType);
    }
}
