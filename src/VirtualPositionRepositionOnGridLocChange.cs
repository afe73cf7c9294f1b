using UnityEngine;

//Up to 36 islands are now supported in the new system,
//But we don't want to have to wait until the first 35 are discovered (maybe never) to reposition
//So, we want to try and conditionally call VirtualPosition.Reposition() at the right time, and as little as possible
public class VirtualPositionRepositionOnGridLocChange : MonoBehaviour {
	/// <summary>
	/// Repositioning only happens once the player is this far from the world origin. Shifting only
	/// on grid changes keeps it rare.
	/// </summary>
	public float minimumShiftMeters = 8975f;
	
	
	void Start () {
		IslandPlacement.instance.playerGridLocChangedEvent += SparkReposition;
		IslandPlacement.instance.allIslandsSpawnedEvent += SparkReposition;
	}
	
	void SparkReposition(){
		// Skipped during loading, because a load triggers its own reposition when it completes.
		if (Player.instance.transform.position.magnitude > minimumShiftMeters && !SaveMaster.isLoading){
			VirtualPosition.instance.Reposition();
		}
	}
}
