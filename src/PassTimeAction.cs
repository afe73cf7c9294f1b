/*
 * Advances the game clock by a set number of hours and reports it when done. DoAction hooks the
 * wait-end event and starts the wait. The callback unhooks itself, so each call gets exactly one
 * notice.
 */
using UnityEngine;

public class PassTimeAction : MonoBehaviour, IAction {
    public int hours = 6;

    public virtual void DoAction (object o) {
        PassTime ();
    }

    private void PassTime () {
        // The handler is added before Wait is called, so it is already listening when the wait
        // finishes.
        TimeMaster.instance.waitMaster.waitEnd += OnPassTimeDone;
        TimeMaster.instance.waitMaster.Wait (new TimeObject (0, 0, hours, 0, 0), 10f);
        // The mouse stays locked here; this class does not unlock it in the callback.
        MouseMaster.LockMouse ();
    }

    private void OnPassTimeDone () {
        // Unsubscribing here means later waits started by other code do not show this message.
        // With hours = 6 the message reads "6 hours later...".
        TimeMaster.instance.waitMaster.waitEnd -= OnPassTimeDone;
        GUIMaster.ShowInfoText (hours + " hours later...");
    }
}
