/*
 * Gives this renderer the old or the new ocean material according to the option, at Start and on
 * each options update, and then asks an attached SetRenderQueue to reapply its values.
 */
using UnityEngine;

public class OceanShaderOption : MonoBehaviour {
	public Material oldOceanMat;
	public Material newOceanMat;

	void Start () {
		ChangeOceanShader();

		GameOptionsMaster.instance.onOptionsUpdated += ChangeOceanShader;
	}

	void OnDestroy () {
		if (GameOptionsMaster.instance != null){
			GameOptionsMaster.instance.onOptionsUpdated -= ChangeOceanShader;
		}
	}

	void ChangeOceanShader (){
		bool oldOcean = GameOptionsMaster.instance.oldOceanGraphics;
		if (oldOcean){
			GetComponent<Renderer>().material = oldOceanMat;
		} else {
            GetComponent<Renderer>().material = newOceanMat;
		}

		// This runs after every material swap so that the render queue setup applies to the newly
		// assigned material.
		SetRenderQueue queueScript = GetComponent<SetRenderQueue>();
		if (queueScript){
			queueScript.SetValues();
		}
	}
}
