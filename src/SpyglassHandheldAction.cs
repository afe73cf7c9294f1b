/*
 * Spyglass zoom as a toggling handheld action. Each start flips isZoomed and stops at once.
 * Stopping applies the new state: zooming adds the FOV modifier and an overlay on the main canvas,
 * and unzooming removes both.
 */
using UnityEngine;

public class SpyglassHandheldAction : HandheldAction {
	public GameObject overlayPanel;

	private bool isZoomed;
	private Canvas mainCanvas;
	private GameObject _overlayPanel;
    public float zoomFOV = 30;
	
	protected override void Start(){
		base.Start();
		mainCanvas = MainCanvas.instance.mainCanvas;
	}
	
	protected override void OnStartAction(){
		if (isZoomed) {
			isZoomed = false;
			StopAction();
		}
		else{
			isZoomed = true;
			StopAction();
		}
	}
	
	protected override void OnStopAction() {
		if (isZoomed) {
            // Removal passes the same zoomFOV, so this value must not change while zoomed.
            FOVMaster.instance.AddFOVModifier(zoomFOV);
            FOVMaster.instance.UpdateFOV();

			_overlayPanel = (GameObject)Instantiate(overlayPanel);
			_overlayPanel.transform.SetParent(mainCanvas.transform, false);
		} else {
		    FOVMaster.instance.RemoveFOVModifier(zoomFOV);
            FOVMaster.instance.UpdateFOV();
			
			Destroy(_overlayPanel);
		}
		
		ActionStopped();
	}
	
	protected override void OnActionStopped() {
		base.OnActionStopped();
	}
	
	protected override void OnInterruptAction(){

    }

    /// <summary>
    /// Deactivating the held item while zoomed forces an unzoom, removing the FOV modifier and the
    /// overlay.
    /// </summary>
    public void OnDeactivated()
    {
        if (isZoomed)
        {
            isZoomed = false;
            OnStopAction();
        }
    }
}
