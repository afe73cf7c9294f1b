/*
 * Turns this object's renderer off when it is farther than hideDistance from the player, and
 * schedules its own next check.
 */
using UnityEngine;

public class HideAtDistance : MonoBehaviour {
	
	Transform _player;
	
	public float maxSpeed = 10f;
	
	public float hideDistance = 500f;
	
	void DistanceCheck () {

		float distanceFromViewer = 1f;
		
		if (!_player) {
			_player = Framework.playerTransform;
		}

		if (_player) {
			distanceFromViewer = Vector3.Distance(_player.position, transform.position); 

			if (distanceFromViewer > hideDistance){
				GetComponent<Renderer>().enabled = false;
			}
			else
			{
				GetComponent<Renderer>().enabled = true;
			}
		}

		// The farther the object is from the hide boundary, the later the next check: 800 units
		// away with maxSpeed 10 gives (800 − 500) / 10 = 30 seconds, and the result is clamped to
		// 1..50 seconds.
		float distanceFactor = Mathf.Abs(distanceFromViewer - hideDistance);

		float checkDuration = distanceFactor / maxSpeed;

		Invoke("DistanceCheck", Mathf.Clamp(checkDuration, 1f, 50f));
	}
	
	void Start (){
		Invoke("DistanceCheck", 0f);
	}
}
