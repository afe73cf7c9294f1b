using UnityEngine;
using System.Collections.Generic;

public class AIVision : MonoBehaviour, IDisableable {
	public float acuity = 30.0f; // maximum distance that an average threat can be detected, dictates that maximum distance of object

	public float visionHalfAngle = 80f; // left and right angle of vision
	public float camoDetection = 1f; // how strong this AI is at detecting objects' camos.

	public float maxDistanceChance = 0.1f;
	public float minDistanceChance = 0.9f;
	public bool debugMode;
	public Transform eye; // transform where the vision ray is casted
	private float _lastCheckTime = 0f;
	private Dictionary<AIVisible, float> _lastCheckTimes = new Dictionary<AIVisible, float>();
	private AITarget targetScript;
	
	private static List<AIVisible> _visibles = new List<AIVisible>();
	
	public static void RegisterVisible(AIVisible visible) {
		_visibles.Add(visible);
	}
	
	public static void UnregisterVisible(AIVisible visible) {
		_visibles.Remove(visible);
	}

	public bool Look(out AIObjectSighting sighting) {
		if (_disabled) {
			sighting = null;
			return false;
		}
		
		foreach (AIVisible visible in _visibles) {
			if (IsTimeToCheck(visible)) {
				// Check visibility
				_lastCheckTimes[visible] = Time.time;
				
				float sqrDistance = 0f;
				float maxVisibleDistance = 0f;
				if (CheckVisibility(visible, out sqrDistance, out maxVisibleDistance)) {
					// Conceal chance
					float chance = GetInterpolatedChance(sqrDistance, maxVisibleDistance);
					// Closer targets are more likely to be noticed; the roll is repeated at each
					// check.
					if (Random.value <= chance) {
						sighting = new AIObjectSighting(visible);
						return true;
					}
				}
			}
		}

		sighting = null;
		return false;
	}

	// Disabling
	private bool _disabled;
	public bool disabled {
		get { return _disabled; }
		set { _disabled = value; }
	}

	void Start() {
		targetScript = GetComponent<AITarget>();
	}
	
	void Update() {
		// check visibility?
		AIObjectSighting sighting;
		if (Look(out sighting)) {
			// report visible
			targetScript.target = sighting.visible.transform;
		}
	}
	
	private bool IsTimeToCheck(AIVisible visible) {
		float modCheckFreq = camoDetection;
		// Clamped to avoid division by zero or a negative interval.
		if (modCheckFreq < 0.01f) { modCheckFreq = 0.01f; }
		float lastCheckTime;
		if (!_lastCheckTimes.TryGetValue(visible, out lastCheckTime)) { lastCheckTime = _lastCheckTime; }
		if ( Time.time - lastCheckTime > visible.GetCheckFrequency() / modCheckFreq) { 
			return true;
		}
		return false;
	}
	
	private bool CheckVisibility(AIVisible visible, out float sqrDistance, out float maxVisibleDistance) {
		if (debugMode) { 
			print ("checking visibility of "+ visible.name);
		}
		// Concealment shortens range, e.g. acuity 30 and concealment 2 give 10.
		maxVisibleDistance = acuity / (visible.GetConcealment() + 1f);
		
		Vector3 vectorToTarget = visible.transform.position - transform.position;
		sqrDistance = vectorToTarget.sqrMagnitude;

		if (sqrDistance > maxVisibleDistance * maxVisibleDistance) {
			return false; // beyond this visible's max distance
		}
		
		// check if is within the vision angle
		float targetAwayAngle = transform.LookAngleXZ(visible.transform.position);
		if (targetAwayAngle > visionHalfAngle) {
			return false;
		}

		// check if there is raycast friendly sightline
		RaycastHit hit;
		// Ignores layer 2, Unity's Ignore Raycast layer.
		int layerMask = 1 << 2;
		layerMask = ~layerMask;

		Vector3 eyePosition = (eye) ? eye.position : transform.position;
		if (Physics.Raycast(eyePosition, vectorToTarget, out hit, maxVisibleDistance, layerMask)) {
			// A blocking hit counts only if it is the player or a player part; hitting nothing
			// also counts as visible.
			if (hit.transform.tag != "Player" && hit.transform.tag != "PlayerPart") {
				return false;
			}
		}
		return true;
	}
	
	// interpolate, 0 being closest (respecting minDistanceChance) and 1 being farthest (respecting maxDistanceChance)
	private float GetInterpolatedChance(float sqrDistance, float maxVisibleDistance) {
		if ( maxVisibleDistance == 0f ) {
			return 0.0f;
		}
		// The ratio is of squared distances, so chance falls off with squared distance, e.g. at
		// half range the ratio is 0.25.
		return Mathf.Lerp(minDistanceChance, maxDistanceChance, (sqrDistance / (maxVisibleDistance*maxVisibleDistance)));
	}
}

public class AIObjectSighting {
	public AIVisible visible;

	public AIObjectSighting() {}
	public AIObjectSighting(AIVisible visible) { 
		this.visible = visible;
	}
}
