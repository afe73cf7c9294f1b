/*
 * Applies the shadow options to QualitySettings: the on/off flag picks a shadow distance and the
 * resolution option picks a cascade count, at Start and on every options update.
 */
using UnityEngine;

public class ShadowOption : MonoBehaviour {
	bool _shadows;
	int _shadowResolution;
	
	public float shadowDistance0 = 20f;
	public float shadowDistance1 = 100f;
	public float shadowDistance2 = 200f;
	
	/// <summary>
	/// With shadows on, the distance follows the quality level: level 0 uses 20, level 1 uses 100
	/// and higher levels use 200 by default; with shadows off, the distance is 0.
	/// </summary>
	void SetOption (int shadowQ){
		if (_shadows){
			switch(QualitySettings.GetQualityLevel()){
				case 0:
					QualitySettings.shadowDistance = shadowDistance0;
					break;
				case 1:
					QualitySettings.shadowDistance = shadowDistance1;
					break;
				default:
					QualitySettings.shadowDistance = shadowDistance2;
					break;
			
			}

		} else {
			QualitySettings.shadowDistance = 0;
		}
		// Option 0 gives no cascades, 1 gives two, and any other value gives four.
		if (shadowQ==0){
            QualitySettings.shadowCascades = 0;
		} else if (shadowQ==1){
            QualitySettings.shadowCascades = 2;
		} else {
            QualitySettings.shadowCascades = 4;
		}
	}

	void updateGraphics(){
		// _shadows must be set before SetOption is called, because SetOption reads it.
		_shadows = GameOptionsMaster.instance.shadows;
		SetOption (GameOptionsMaster.instance.shadowResolution);
	}
	
	void Start () {
		updateGraphics();
		
		GameOptionsMaster.instance.onOptionsUpdated += updateGraphics;
	}

	void OnDestroy () {
		if (GameOptionsMaster.instance != null) {
			GameOptionsMaster.instance.onOptionsUpdated -= updateGraphics;
		}
	}
}
