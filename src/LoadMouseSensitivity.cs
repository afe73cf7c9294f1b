/*
 * Applies the look sensitivity options to MouseLook and JoystickLook in Start and again on every
 * onOptionsUpdated, and unsubscribes when destroyed.
 */
using UnityEngine;

[RequireComponent (typeof(JoystickLook))]
[RequireComponent (typeof(MouseLook))]
public class LoadMouseSensitivity : MonoBehaviour {

	void Start () {
		OnOptionsUpdated();
		GameOptionsMaster.instance.onOptionsUpdated += OnOptionsUpdated;
	}

	void OnDestroy () {
		// The options master may already be gone during teardown.
		if (GameOptionsMaster.instance != null) {
			GameOptionsMaster.instance.onOptionsUpdated -= OnOptionsUpdated;
		}
	}

	void OnOptionsUpdated () {
		float x = GameOptionsMaster.instance.xSensitivity;
		float y = GameOptionsMaster.instance.ySensitivity;

		MouseLook mouseLook = GetComponent<MouseLook>();
		mouseLook.sensitivityX = x;
		mouseLook.sensitivityY = y;

		JoystickLook joyLook = GetComponent<JoystickLook>();
		if (joyLook) {
			// Joystick speed is twice the matching axis sensitivity: horizontal uses x, any other
			// direction uses y, so x = 3 gives speed 6.
			joyLook.speed = joyLook.direction == JoystickLook.Direction.Horizontal ? x*2f : y*2f;
		}
	}
}
