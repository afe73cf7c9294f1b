/*
 * Calls OnUpdate in a loop, waiting updateInterval seconds between calls, or one frame when the
 * interval is zero or less. Subclasses hook OnInitialize, which runs before the loop starts, and
 * OnTerminate.
 */
using UnityEngine;
using System.Collections;

public class PeriodicUpdater : MonoBehaviour {

	public float updateInterval = 1;

	void StopUpdating() {
		StopCoroutine("UpdateCoroutine");
		OnTerminate();
	}

	void ResumeUpdating() {
		// Stopping first keeps a second loop from running beside the first.
		StopCoroutine("UpdateCoroutine");
		StartCoroutine("UpdateCoroutine");
	}

	void Start() {
		OnInitialize();
		ResumeUpdating();
	}

	void OnDestroy() {
		OnTerminate();
	}

	virtual protected void OnInitialize () { }
	virtual protected void OnTerminate () { }
	virtual protected void OnUpdate () { }

	IEnumerator UpdateCoroutine () {
		while (true) {
			OnUpdate();
			
			if(updateInterval > 0) {
				yield return new WaitForSeconds(updateInterval);
			}
			else {
				yield return null;
			}
		}
	}
}
