using System;
using UnityEngine;

/// <summary>
/// A WorldInteractable that must be held: pressing interact starts the progress, releasing it
/// early ends it, and holding for holdDuration seconds completes it.
/// </summary>
public class ButtonHoldWorldInteractable : WorldInteractable, IProgress
{
    [Tooltip("Seconds interact must be held to complete the progress")]
    public float holdDuration = 1f;

    public event Action progressStartEvent;
    public event Action progressEndEvent;
    public event Action ProgressCompleteEvent;
    public event Action<float> progressUpdatedEvent;

    private bool _holding;
    private float _holdTime;

    /// <summary>
    /// From 0 at the press to 1 when the hold completes.
    /// </summary>
    public float progress
    {
        get { return Mathf.Clamp01(_holdTime / holdDuration); }
    }

    public override void Interact()
    {
        base.Interact();

        _holding = true;
        _holdTime = 0f;

        if (progressStartEvent != null)
        {
            progressStartEvent();
        }
    }

    public override void InteractUp()
    {
        base.InteractUp();

        // A release after completion ends nothing; the hold was already over.
        if (_holding)
        {
            _holding = false;

            if (progressEndEvent != null)
            {
                progressEndEvent();
            }
        }
    }

    void Update()
    {
        if (!_holding)
        {
            return;
        }

        _holdTime += Time.deltaTime;

        if (progressUpdatedEvent != null)
        {
            progressUpdatedEvent(progress);
        }

        if (_holdTime >= holdDuration)
        {
            _holding = false;

            if (ProgressCompleteEvent != null)
            {
                ProgressCompleteEvent();
            }
        }
    }
}
