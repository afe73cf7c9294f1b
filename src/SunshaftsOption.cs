/*
 * Enables or disables every SunShafts effect in the array to match the sunshafts option, at Start
 * and on each options update.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class SunshaftsOption : MonoBehaviour {
	public SunShafts[] sunshafts;
	
	void SetOption (bool isSet){
		foreach(SunShafts ss in sunshafts){
			if (isSet){
				ss.enabled = true;
			} else {
                ss.enabled = false;
			}
		}
	}
	
	void updateGraphics(){
		SetOption (GameOptionsMaster.instance.sunshafts);
	}
	
	void Start () {
		// The array is refilled from this object in Start, replacing any list assigned in the
		// inspector.
		sunshafts = GetComponents<SunShafts>();
		SetOption (GameOptionsMaster.instance.sunshafts);
		
		GameOptionsMaster.instance.onOptionsUpdated += updateGraphics;
	}

	void OnDestroy () {
		if (GameOptionsMaster.instance != null) {
			GameOptionsMaster.instance.onOptionsUpdated -= updateGraphics;
		}
	}
}
