/*
 * Enables the tonemapping effect when the HDR game option is on and disables it when it is off,
 * applying this at Start and on every options update.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class HDROption : MonoBehaviour {
	public Tonemapping tonemapper;
	
	public void SetOption(bool hdr){
		if (hdr){
			tonemapper.enabled = true;
		} else {
			tonemapper.enabled = false;
		}
	}
	
	void updateGraphics(){
		SetOption(GameOptionsMaster.instance.hdr);
	}
	
	void Start () {
		SetOption(GameOptionsMaster.instance.hdr);
		
		GameOptionsMaster.instance.onOptionsUpdated += updateGraphics;
	}

	void OnDestroy () {
		if (GameOptionsMaster.instance != null) {
			GameOptionsMaster.instance.onOptionsUpdated -= updateGraphics;
		}
	}
}
