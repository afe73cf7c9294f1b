using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Named triggers: listeners register a callback under a trigger name (a StandardTrigger's name
/// or any string), and ActivateTrigger calls every callback of that name with an optional
/// parameter.
/// </summary>
public class TriggerMaster : MonoBehaviour {
	public static TriggerMaster instance;

	private Dictionary<string, Action<object>> _triggers = new Dictionary<string, Action<object>>();

	void Awake() {
		instance = this;
	}

	public void Register(string triggerName, Action<object> callback) {
		Action<object> callbacks;
		_triggers.TryGetValue(triggerName, out callbacks);
		_triggers[triggerName] = callbacks + callback;
	}

	public void UnRegister(string triggerName, Action<object> callback) {
		Action<object> callbacks;
		if (_triggers.TryGetValue(triggerName, out callbacks)) {
			_triggers[triggerName] = callbacks - callback;
		}
	}

	/// <summary>
	/// Callbacks that register or unregister while the trigger runs take effect from the next
	/// activation.
	/// </summary>
	public void ActivateTrigger(string triggerName, object param = null) {
		Action<object> callbacks;
		if (_triggers.TryGetValue(triggerName, out callbacks) && callbacks != null) {
			callbacks(param);
		}
	}
}
