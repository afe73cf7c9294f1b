/*
 * Sets the canvas scaler's reference height to the screen height, clamped between minYResolution
 * and maxYResolution, with a fixed 1920 reference width.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(CanvasScaler))]
public class AutoScaleCanvasWithResolution : MonoBehaviour
{
    CanvasScaler canvasScaler;
	public float maxYResolution = 1080f;
	public float minYResolution = 900f;
	
    public void updateUIScale()
    {
	    // Calculate a scaling factor based on the current screen resolution
		float height = Screen.height;
		// A 720-pixel-tall screen becomes 900, and a 1440-pixel one becomes 1080.
		height = Mathf.Clamp(height, minYResolution, maxYResolution);
        canvasScaler.referenceResolution = new Vector2(1920.0f, height);
    }
	
	void Start(){
		canvasScaler = gameObject.GetComponent<CanvasScaler>();
       	updateUIScale();
    }
}
