using UnityEngine;

public class AITarget : MonoBehaviour, IDisableable {
	public AudioClip gainTargetSound;							// Audio to play on gaining a new target.
	[Tooltip("Set to less than zero to never expire")]
	public float targetExpirationTime = 5f;						// After how long without a update does the target expire.
	public float targetRelayDistance;							// How far the target is relayed to other AI.
	
	public event System.Action<Transform> targetSetEvent;

	/// <summary>
	/// Linear scan over every registered AITarget.
	/// </summary>
	static public bool AnyHaveTarget(Transform t) {
		foreach (AITarget script in aiTargetScripts) {
			if (script.target == t) return true;
		}
		return false;
	}
	static public event System.Action anyTargetUpdated;
	static public System.Collections.Generic.List<AITarget> aiTargetScripts = new System.Collections.Generic.List<AITarget>();
	
	/// <summary>
	/// Sightings are ignored while disabled, for example after death.
	/// </summary>
	public void ReportSighting(AIObjectSighting sighting) {
		if (!_isDisabled) {
			target = sighting.visible.transform;
		}
	}
	
	private Transform _target = null;
	private float _lastDetectionTime;

	private bool _isDisabled;
	
	public Transform target {
		get {
			// While disabled the target reads as null even though the stored value is kept.
			return disabled ? null : _target;
		}
		set {
			if (value != null) {
				// Sound, event and relay fire only when the target changes; a repeat sighting only
				// refreshes the detection time.
				if (_target != value) {
					_target = value;
					// play gain target sound
					if (GetComponent<AudioSource>() != null) {
						GetComponent<AudioSource>().PlayOneShot(gainTargetSound);
					}
					// target set event
					if (targetSetEvent != null) targetSetEvent(_target);

					// alert other AI nearby
					RelayTarget(value);
				}
				// Refreshing this time postpones expiry.
				_lastDetectionTime = Time.time;
			}
			else {
				_target = value;
			}
			// Report
			if (anyTargetUpdated != null) { 
				anyTargetUpdated();
			}
		}
	}
	
	public bool hasTarget {
		get {
			if (target != null) return true;
			return false;
		}
	}

	public bool disabled {
		get { return _isDisabled; }
		set { _isDisabled = value; }
	}
	
	void Update() {
		// clear target if timeout
		if (target != null && targetExpirationTime >= 0 && Time.time > _lastDetectionTime + targetExpirationTime) {
			target = null;
		}
	}

	// MonoBehaviour Messages
	void Start() {
		aiTargetScripts.Add(this);
		GameUnit unitScript = GetComponent<GameUnit>();
		if (unitScript) {
			unitScript.deathEvent += OnDeath;
		}
	}
	
	void OnDestroy() {
		if (aiTargetScripts != null) { 
			aiTargetScripts.Remove(this);
		}
	}

	// set target for all AI scripts in radius that relay targets
	private void RelayTarget(Transform t) {
		// A relay distance of zero or less means this unit neither sends relays nor accepts them.
		if (targetRelayDistance <= 0) {
			return;
		}
		Collider[] hits = Physics.OverlapSphere(transform.position, targetRelayDistance, LayerMaskMaster.GetMask(LayerMaskType.PhysicalMinusPlayer));
		foreach ( Collider hit in hits ) {
			AITarget aiTargetScript = hit.GetComponentInAncestors<AITarget>();
			// Only receivers that relay themselves accept the target, and their setter relays it
			// onward, but the change check stops it from echoing back.
			if ( aiTargetScript && aiTargetScript.targetRelayDistance > 0 ) {
				aiTargetScript.target = t;
			}
		}
	}

	void OnDeath() {
		disabled = true;
	}
}
