/*
 * Turns mouse input for a held item into HandheldAction swings. A press starts an action when none
 * is running; otherwise it may be queued for a short buffer window. Holding the primary button
 * past holdDuration switches into the hold action. The action's stopped callback clears
 * _currentAction and then starts the hold action or the queued one. Activation subscribes to mouse
 * unlock. Deactivation unsubscribes, stops the current action and kills all coroutines, so the two
 * calls must stay paired.
 */
using UnityEngine;
using System.Collections;

public class HandheldActionController : HandheldModel
{
    public HandheldAction action1Swing;
    public HandheldAction action2Swing;
    public HandheldAction hold1Action;

	public bool action2IsHeld = true;

    public float inputBufferDuration = 0.4f;

	/// <summary>
	/// Each new queue timer increments this counter. A timer clears the queue only if no newer
	/// timer has started since it began.
	/// </summary>
	private int _bufferedCoroutineState;
	private HandheldAction _currentAction;
	private HandheldAction _queuedAction;
    private bool _action1Held;
    /// <summary>
    /// Seconds that action 1 must stay down before OnAction1Hold fires.
    /// </summary>
    private float holdDuration = 0.25f;

    public override void OnDeactivated()
    {
        base.OnDeactivated();

		_queuedAction = null;
		if (_currentAction)
        {
			_currentAction.StopAction();
        }
		StopAllCoroutines();
    	MouseMaster.instance.unlockEvent -= OnMouseUnlock;
    }

    public override void OnActivated()
    {
        base.OnActivated();

		_bufferedCoroutineState = 0;
		_currentAction = null;
        _action1Held = false;

    	MouseMaster.instance.unlockEvent += OnMouseUnlock;
    }

	public override void OnAction1Down ()
	{
        // The hold timer starts on every press and OnAction1Up cancels it, so a short click never
        // reaches the hold action.
        StartCoroutine("WaitForAction1Hold");

        StartOrQueueAction(action1Swing);
	}

	public override void OnAction2Down ()
	{
        StartOrQueueAction(action2Swing);
	}

    public override void OnAction1Up()
    {
        _action1Held = false;

        if (gameObject == null)
        {
            return;
        }

        StopCoroutine("WaitForAction1Hold");

        if (action1Swing.isPlaying)
        {
            action1Swing.ActionInputReleased();
        }

        if (action2Swing && action2Swing.isPlaying)
        {
            action2Swing.ActionInputReleased();
        }
    }

    public override void OnAction2Up()
    {
        // When action 2 is a held action, releasing it before it has started drops the buffered
        // press.
        if (action2IsHeld && _queuedAction == action2Swing)
        {
            _queuedAction = null;
        }

        if (action2Swing)
        {
            if (action2Swing.isPlaying)
            {
                action2Swing.ActionInputReleased();
            }
        }
    }

    public void OnAction1Hold()
    {
        _action1Held = true;

        if (hold1Action && hold1Action.CheckConditions())
        {
            // Only a running primary swing is converted into the hold action. With nothing
            // running, the hold is only recorded in _action1Held for OnActionStopped.
            if (_currentAction != null && _currentAction == action1Swing)
            {
                _currentAction.InterruptAction();
                StartOrQueueAction(hold1Action);
            }
        }
    }

    private bool StartOrQueueAction(HandheldAction newAction)
    {
        if (_currentAction != null)
        {
            // Pressing the running action again lets it handle the repeat itself. If it declines,
            // the press can still be queued when the action is queueable.
            if (newAction == _currentAction && _currentAction.ActionInputPressed())
            {
                return true;
            }
            if (newAction.isQueueable)
            {
                QueueAction(newAction);
                return true;
            }

            return false;
        }

        return StartSwingAnimation(newAction);
    }

    private IEnumerator WaitForAction1Hold()
    {
        float endTime = Time.time + holdDuration;
        // The first yield waits one frame, so even a zero holdDuration fires a frame after the
        // press.
        yield return null;
        while (Time.time < endTime)
        {
            yield return null;
        }

        OnAction1Hold();
    }

    private bool StartSwingAnimation(HandheldAction handheldAction)
    {
        if (!handheldAction)
        {
            return false;
        }

        _currentAction = handheldAction;

        // _currentAction is set before the call so OnActionStopped, passed here as the stop
        // callback, finds a current action. If the action refuses to start, the field is cleared
        // again.
        if (handheldAction.ActionInputPressed(OnActionStopped))    
        {
            return true;
        }

        _currentAction = null;
        return false;
    }

	private void OnActionStopped(HandheldAction handheldAction) {
        handheldAction.actionStoppedEvent -= OnActionStopped;
		if (_currentAction != null) {
			_currentAction = null;
		    // While the primary button is still held, the hold action is restarted instead of any
		    // queued action.
		    if (_action1Held)
		    {
		        StartOrQueueAction(hold1Action);
		    }
		    else
		    {
		        StartQueuedAction();
		    }
		}
	}

	private void QueueAction(HandheldAction action) {
		_queuedAction = action;
		StartCoroutine(RemoveQueuedActionAfterTime());
	}

	private void StartQueuedAction() {
		if (_queuedAction != null) {
			StartSwingAnimation(_queuedAction);
			_queuedAction = null;
		}
	}

	private IEnumerator RemoveQueuedActionAfterTime() {
		// Example: presses queued 0.1 s apart give states 1 and 2. The first timer sees the change
		// and exits without clearing, so the queue expires 0.4 s after the second press.
		_bufferedCoroutineState++;
		
		int startState = _bufferedCoroutineState;
		float endTime = Time.time + inputBufferDuration;
		
		while (startState == _bufferedCoroutineState && _queuedAction != null && Time.time < endTime) {
			yield return null;
		}
		
		if (startState == _bufferedCoroutineState) {
			_queuedAction = null;
		}
	}


    void OnMouseUnlock()
    {
        // Losing mouse lock is handled as releasing both buttons.
        OnAction1Up();
        OnAction2Up();
    }
}
