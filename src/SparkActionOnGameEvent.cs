/*
 * Sparks actions on the start and/or end of a named game event. It looks up the event and
 * subscribes on enable, then unsubscribes on disable.
 */
using UnityEngine;

public class SparkActionOnGameEvent : ActionSparker
{
    public string eventName;
    public bool onEventEnd;
    public bool onEventStart = true;

    void OnEnable()
    {
        GameEvent gameEvent = EventMaster.GetEvent(eventName);
        if (gameEvent)
        {
            // With both flags set, the same handler is added twice, so it sparks at start and
            // again at end.
            if (onEventStart)
            {
                gameEvent.startAction += OnEvent;
            }
            if (onEventEnd)
            {
                gameEvent.endAction += OnEvent;
            }
        }
    }

    void OnDisable()
    {
        GameEvent gameEvent = EventMaster.GetEvent(eventName);
        if (gameEvent)
        {
            // Both handlers are removed regardless of the flags. Removing a delegate that was
            // never added leaves the event unchanged.
            gameEvent.startAction -= OnEvent;
            gameEvent.endAction -= OnEvent;
        }
    }

    void OnEvent()
    {
        SparkAction();
    }
}
