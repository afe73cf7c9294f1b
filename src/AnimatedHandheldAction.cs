using System;
using UnityEngine;

/// <summary>
/// A held item action that plays a clip on the player's hand and stops when the clip ends. The
/// clip's animation events (through the hand's AnimationEventCatcher) mark its damage period while
/// it plays.
/// </summary>
public class AnimatedHandheldAction : HandheldAction
{
    [Tooltip("Played on the hand's Animation; the action lasts as long as the clip")]
    public AnimationClip clip;

    /// <summary>
    /// True when the clip's damage period starts, false when it ends.
    /// </summary>
    public event Action<bool> animationDamagePeriodChangedEvent;

    /// <summary>
    /// The Animation beside the player's hand AnimationEventCatcher.
    /// </summary>
    private Animation handAnimation
    {
        get { return Player.instance.handAnimationEventCatcher.GetComponent<Animation>(); }
    }

    protected override void OnStartAction()
    {
        Player.instance.handAnimationEventCatcher.damagePeriodEvent += OnAnimationDamagePeriodChange;

        // Stopping first makes a clip that is still playing start over.
        handAnimation.Stop();
        handAnimation.AddClip(clip, clip.name);
        handAnimation.Play(clip.name);

        Invoke("StopAnimation", clip.length);
    }

    /// <summary>
    /// Ends the clip, early or when it runs out, and with it the action.
    /// </summary>
    public void StopAnimation()
    {
        if (isPlaying)
        {
            StopAction();
        }
    }

    protected override void OnStopAction()
    {
        EndClip();
        base.OnStopAction();
    }

    protected override void OnInterruptAction()
    {
        EndClip();
        base.OnInterruptAction();
    }

    protected virtual void OnAnimationDamagePeriodChange(bool isDamagePeriod)
    {
        if (animationDamagePeriodChangedEvent != null)
        {
            animationDamagePeriodChangedEvent(isDamagePeriod);
        }
    }

    private void EndClip()
    {
        CancelInvoke();
        Player.instance.handAnimationEventCatcher.damagePeriodEvent -= OnAnimationDamagePeriodChange;
        handAnimation.Stop();
    }
}
