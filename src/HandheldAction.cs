using System;
using UnityEngine;

/// <summary>
/// One action of a held item, started by a press through HandheldActionController. It runs from
/// the press until ActionStopped, which subclasses call when their action is over (OnStopAction
/// calls it by default). An action starts only when its Conditions pass.
/// </summary>
public abstract class HandheldAction : Conditional, IDescription
{
    [Tooltip("A press during another action is kept and started when that action stops")]
    public bool isQueueable = true;

    public event Action<HandheldAction> actionStartedEvent;
    public event Action<HandheldAction> actionStoppedEvent;

    private bool _isPlaying;

    /// <summary>
    /// True from the start of the action until it stops or is interrupted.
    /// </summary>
    public bool isPlaying
    {
        get { return _isPlaying; }
    }

    /// <summary>
    /// Starts the action when its Conditions pass. actionStoppedCallback is subscribed to
    /// actionStoppedEvent before the start, so it also hears an action that stops at once.
    /// </summary>
    public bool ActionInputPressed(Action<HandheldAction> actionStoppedCallback)
    {
        if (!CheckConditions())
        {
            return false;
        }

        actionStoppedEvent += actionStoppedCallback;

        _isPlaying = true;
        if (actionStartedEvent != null)
        {
            actionStartedEvent(this);
        }
        OnStartAction();
        return true;
    }

    /// <summary>
    /// A press while this action runs. Returns true when the action takes the press itself (a combo,
    /// say); this base takes none.
    /// </summary>
    public virtual bool ActionInputPressed()
    {
        return false;
    }

    /// <summary>
    /// The press that started this action was released while it runs; this base ignores it.
    /// </summary>
    public virtual void ActionInputReleased()
    {
    }

    public void StopAction()
    {
        OnStopAction();
    }

    /// <summary>
    /// Cuts the action off: OnInterruptAction instead of the usual stop, then it counts as stopped.
    /// </summary>
    public void InterruptAction()
    {
        OnInterruptAction();
        ActionStopped();
    }

    protected virtual void OnStartAction()
    {
    }

    protected virtual void OnStopAction()
    {
        ActionStopped();
    }

    protected virtual void OnInterruptAction()
    {
    }

    /// <summary>
    /// Ends the action: OnActionStopped runs, then actionStoppedEvent is raised.
    /// </summary>
    protected void ActionStopped()
    {
        _isPlaying = false;
        OnActionStopped();
        if (actionStoppedEvent != null)
        {
            actionStoppedEvent(this);
        }
    }

    protected virtual void OnActionStopped()
    {
    }

    public virtual string description
    {
        get { return string.Empty; }
    }
}
