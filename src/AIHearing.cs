using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lets an AI unit hear sounds made through MakeSound: a sound made within its hear distance of the
/// unit becomes its lastHeardSound, until a newer one is heard.
/// </summary>
public class AIHearing : MonoBehaviour {
	private static List<AIHearing> _listeners = new List<AIHearing>();

	private AISound _lastHeardSound;

	public AISound lastHeardSound {
		get { return _lastHeardSound; }
	}

	/// <summary>
	/// A sound at the source's position, heard by every listening unit within hearDistance of it,
	/// except the unit that made it.
	/// </summary>
	public static void MakeSound(Transform source, float hearDistance, AISoundType type = AISoundType.Regular) {
		AISound sound = new AISound();
		sound.location = source.position;
		sound.transform = source;
		sound.type = type;

		float sqrHearDistance = hearDistance * hearDistance;
		foreach (AIHearing listener in _listeners) {
			if (source.IsChildOf(listener.transform)) {
				continue;
			}
			if ((listener.transform.position - sound.location).sqrMagnitude <= sqrHearDistance) {
				listener._lastHeardSound = sound;
			}
		}
	}

	void OnEnable() {
		_listeners.Add(this);
	}

	void OnDisable() {
		_listeners.Remove(this);
	}
}
