/*
 * Applies the game options' foliage density and distance to a Terrain, at Start and again each
 * time the options change, and unsubscribes on destroy.
 */
using UnityEngine;

public class FoliageOption : MonoBehaviour {
	public Terrain terrain;
	
	public void SetFoliageDensityOption (float density){
		// Density is clamped to 0..1, so 1.4 is applied as 1.
		terrain.detailObjectDensity = Mathf.Clamp01(density);
	}
	
	public void SetFoliageDistanceOption (float distance){
		// Distance is limited to 0..250, so 300 is applied as 250.
		terrain.detailObjectDistance = Mathf.Clamp(distance, 0f, 250f);
	}
	
	void updateGraphics(){
		SetFoliageDensityOption(GameOptionsMaster.instance.foliageDensity);
		SetFoliageDistanceOption(GameOptionsMaster.instance.foliageDistance);
	}
	
	void Start (){
		// Any terrain assigned in the inspector is replaced by the Terrain on this object.
		terrain = gameObject.GetComponent<Terrain>();
		updateGraphics();
		
		GameOptionsMaster.instance.onOptionsUpdated += updateGraphics;
	}

	void OnDestroy () {
		if (GameOptionsMaster.instance != null) {
			GameOptionsMaster.instance.onOptionsUpdated -= updateGraphics;
		}
	}
}
