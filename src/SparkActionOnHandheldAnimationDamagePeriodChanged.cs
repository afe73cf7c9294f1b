/*
 * Sparks actions when an animated handheld action enters or leaves its damage period, as the two
 * flags select. It falls back to the component on this object.
 */
using UnityEngine;

public class SparkActionOnHandheldAnimationDamagePeriodChanged : ActionSparker
{
    public AnimatedHandheldAction animatedHandheldAction;
    public bool sparkOnStart = true;
    public bool sparkOnEnd = false;

    protected override void Start()
    {
        base.Start();
        if(!animatedHandheldAction)
        {
            animatedHandheldAction = GetComponent<AnimatedHandheldAction>();
        }
        // Without the component, nothing is subscribed and the sparker stays idle.
        if (animatedHandheldAction)
        {
            animatedHandheldAction.animationDamagePeriodChangedEvent += OnDamagePeriodChanged;
        }
    }

    void OnDamagePeriodChanged(bool isDamagePeriod)
    {
        // Entering the period sparks when sparkOnStart is set, and leaving it sparks when
        // sparkOnEnd is set.
        if((isDamagePeriod && sparkOnStart) || (!isDamagePeriod && sparkOnEnd))
        {
            SparkAction();
        }
    }
}
