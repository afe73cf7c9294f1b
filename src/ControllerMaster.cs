/*
 * Keeps two joystick look references reachable through a static instance set in Awake.
 */
using UnityEngine;

public class ControllerMaster : MonoBehaviour {
	public JoystickLook xJoystickLook;
	public JoystickLook yJoystickLook;
	
	/// <summary>
	/// Awake overwrites this, so the last component to wake is the one stored.
	/// </summary>
	public static ControllerMaster instance = null;
	// Use this for initialization
	void Awake () {
		instance = this;
	}
}
