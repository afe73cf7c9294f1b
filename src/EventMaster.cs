using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Knows every GameEvent by its name and checks each one's conditions once a frame, which starts
/// and ends the events.
/// </summary>
public class EventMaster : MonoBehaviour {
	public static EventMaster instance;

	private List<GameEvent> _events = new List<GameEvent>();

	/// <summary>
	/// Set in Awake; GameEvents register in their own Awake, so this one has to wake first.
	/// </summary>
	void Awake() {
		instance = this;
	}

	public void register(GameEvent gameEvent) {
		_events.Add(gameEvent);
	}

	public void unregister(GameEvent gameEvent) {
		_events.Remove(gameEvent);
	}

	/// <summary>
	/// The first registered event with this name, or null.
	/// </summary>
	public static GameEvent GetEvent(string eventName) {
		foreach (GameEvent gameEvent in instance._events) {
			if (gameEvent.name == eventName) {
				return gameEvent;
			}
		}
		return null;
	}

	void Update() {
		// By index, so events registered by a start or end action are checked in the same frame.
		for (int i = 0; i < _events.Count; i++) {
			_events[i].CheckConditions();
		}
	}
}
