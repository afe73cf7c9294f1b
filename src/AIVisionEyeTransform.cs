using UnityEngine;

/// <summary>
/// Put this script on the eyes of a character to let the AIVision script know
/// that that transform is the eye position from which vision should be
/// calculated.
/// </summary>
public class AIVisionEyeTransform : MonoBehaviour {
	void Start() {
		// Searches this object and its parents so the eye can be nested anywhere under the AI.
		AIVision aiVisionScript = transform.GetComponentInAncestors<AIVision>();
		if (aiVisionScript) {
			aiVisionScript.eye = transform;
		}
	}
}
