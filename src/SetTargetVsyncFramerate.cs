/*
 * Sets the application's target frame rate in Awake, which is 60 unless changed in the inspector.
 */
using UnityEngine;

public class SetTargetVsyncFramerate : MonoBehaviour {
	public int targetFramerate=60;

	void Awake () {
		Application.targetFrameRate = targetFramerate;
	}
}
