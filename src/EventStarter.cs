/*
 * Starts or ends all GameEvent components on this GameObject; subclasses decide when.
 */
using UnityEngine;

public class EventStarter : MonoBehaviour {

	GameEvent[] events;

	protected void StartEvents() {
		// The list stays null until Start runs, so earlier calls do nothing.
		if (events != null) {
			foreach (GameEvent e in events) {
				e.StartEvent();
			}
		}
	}

	protected void EndEvents() {
		if (events != null) {
			foreach (GameEvent e in events) {
				e.EndEvent();
			}
		}
	}

	protected virtual void Start() {
		events = GetComponents<GameEvent>();
	}

}
