/*
 * Settable SaveData callbacks, not events, so assigning one replaces any existing handler.
 */
using UnityEngine;
using System;

public interface ISaveDataEvent {
	Action<SaveData> getSaveDataEvent {get; set;}
	Action<SaveData> loadSaveDataEvent {get; set;}
}
