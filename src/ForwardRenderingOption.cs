/*
 * Switches the main camera between forward rendering and a configurable default path according to
 * the game option, at Start and whenever the options update.
 */
using UnityEngine;

public class ForwardRenderingOption : MonoBehaviour {
	/// <summary>
	/// This is the path the camera returns to whenever the forward rendering option is off.
	/// </summary>
	public RenderingPath defaultRenderingPath = RenderingPath.DeferredShading;
	
	void SetForwardRendering (bool forwardRendering){
		if (forwardRendering){
            Camera.main.renderingPath = RenderingPath.Forward;
		} else {
            Camera.main.renderingPath = defaultRenderingPath;
		}
	}

	void updateGraphics(){
		SetForwardRendering(GameOptionsMaster.instance.forwardRendering);
	}
	
	void Start () {
		SetForwardRendering(GameOptionsMaster.instance.forwardRendering);
		
		GameOptionsMaster.instance.onOptionsUpdated += updateGraphics;
	}

	void OnDestroy () {
		if (GameOptionsMaster.instance != null) {
			GameOptionsMaster.instance.onOptionsUpdated -= updateGraphics;
		}
	}
}
