/*
 * Raises and lowers the object each physics step on a sine of the moon's angle from the horizon,
 * keeping x and z; with the defaults, angle 0 gives 45 and angle 45 gives about 55.
 */
using UnityEngine;

public class Tides : MonoBehaviour {

	public float baseSeaLevel = 55f;
	public float tidePower = 10f;

	public void UpdateTides(){
		float _newY = baseSeaLevel +
			tidePower * Mathf.Sin(0.034906585f * EnvironmentControl.instance.moon.angleFromHorizon + (-Mathf.PI/2));

		transform.position = new Vector3(
			gameObject.transform.position.x,
			_newY,
			gameObject.transform.position.z );
	}

	void FixedUpdate(){
		UpdateTides();
	}
}
