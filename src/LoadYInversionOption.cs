/*
 * Mirrors the invertYAxis option onto MouseLook (scalar -1 or 1) and onto the JoystickLook invert
 * flag, in Start and on each options update, and unsubscribes when destroyed.
 */
using UnityEngine;

[RequireComponent(typeof(JoystickLook))]
[RequireComponent(typeof(MouseLook))]
public class LoadYInversionOption : MonoBehaviour {

	void Start () {
		SyncWithSetting();
		GameOptionsMaster.instance.onOptionsUpdated += SyncWithSetting;
	}

	void OnDestroy () {
		// Skips unsubscribing if the options master was destroyed first.
		if (GameOptionsMaster.instance != null){
			GameOptionsMaster.instance.onOptionsUpdated -= SyncWithSetting;
		}
	}

	void SyncWithSetting () {
		JoystickLook joylook = GetComponent<JoystickLook>();
		MouseLook mouseLook = GetComponent<MouseLook>();
		if (GameOptionsMaster.instance.invertYAxis){
			mouseLook.inversionScalar = -1f;
			joylook.invert = true;
		}
		else {
			mouseLook.inversionScalar = 1;
			joylook.invert = false;
		}
	}
}
