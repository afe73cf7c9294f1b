/*
 * Prints the event's name to the console when the event starts.
 */
using UnityEngine;

public class LogMessageEvent : GameEvent {

	public override void OnStartEvent () {
		print ("EVENT: " + name +" Started");
	}
}
