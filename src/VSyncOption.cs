/*
 * Sets vSyncCount to 1 when the option is on and to 0 when it is off, applying this at Start and
 * whenever the options update; at 0, Application.targetFrameRate governs the pacing instead.
 */
using UnityEngine;

public class VSyncOption : MonoBehaviour {
	void SetOption (bool vSyncOn){
		if (vSyncOn){
			QualitySettings.vSyncCount = 1;
		} else {
			QualitySettings.vSyncCount = 0;
		}
	}
	
	void updateGraphics(){
		SetOption (GameOptionsMaster.instance.vSync);
	}
	void Start () {
		GameOptionsMaster.instance.onOptionsUpdated += updateGraphics;
		updateGraphics();
	}

	void OnDestroy () {
		if (GameOptionsMaster.instance != null) {
			GameOptionsMaster.instance.onOptionsUpdated -= updateGraphics;
		}
	}
}
