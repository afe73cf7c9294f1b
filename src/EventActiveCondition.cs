/*
 * Passes when EventMaster has an active event named eventName. A missing event counts as inactive,
 * and not inverts.
 */
using UnityEngine;

public class EventActiveCondition : Condition
{

    public string eventName;
    public bool not;
    public override bool OnCheckCondition(object o)
    {
        GameEvent e = EventMaster.GetEvent(eventName);
        if (e && e.isActive)
        {
            return !not;
        }
        return not;
    }
}
