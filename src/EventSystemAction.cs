/*
 * Sets whether an event system sends navigation events, using the assigned one or one on this
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemAction : MonoBehaviour, IAction
{

	public EventSystem eventSystem;
	public bool sendNavigationEvents;
	#region IAction implementation

	public void DoAction (object o)
	{
		EventSystem e = eventSystem;
		if (e == null)
		{
			e = GetComponent<EventSystem>();
		}
		// The lookup is not stored in the field; with no event system found, the call does
		// nothing.
		if (e != null)
		{
			e.sendNavigationEvents = sendNavigationEvents;
		}
	}

	#endregion
}
