/*
 * Looks up a game event by name and starts or ends it according to newEventState.
 */
using UnityEngine;

public class GameEventAction : MonoBehaviour, IAction
{
    public string eventName;
    public bool newEventState;

    #region IAction implementation

    public void DoAction(object o)
    {
        GameEvent ge = EventMaster.GetEvent(eventName);
        // An unknown name returns no event, and the action does nothing.
        if (ge != null)
        {
            if (newEventState)
            {
                ge.StartEvent();
            }
            else
            {
                ge.EndEvent();
            }
        }
    }

    #endregion
}
