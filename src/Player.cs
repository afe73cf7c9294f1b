using UnityEngine;

/// <summary>
/// The player's singleton: the components on the player object and its two hands. Everything is
/// looked up in Awake, so other scripts can use it from their Start on.
/// </summary>
public class Player : MonoBehaviour {
	public static Player instance;

	public static UnitStats unitStats;
	public static PlayerUnit gameUnit;
	public static PlayerMovement playerMovement;
	public static CombatStaminaController combatStaminaController;
	public static UnitFactionStats faction;

	[Tooltip("Right hand; held items are parented to it and it carries a GhettoAnimator.")]
	public Transform hand;
	[Tooltip("Left hand; offhand items are parented to it and it carries a GhettoAnimator.")]
	public Transform offhand;
	public Animator cameraAnimator;
	public AnimationEventCatcher handAnimationEventCatcher;
	public PlayerFootsteps playerFootsteps;

	/// <summary>
	/// The hands' local positions as placed in the scene, used by items without a hand position of
	/// their own.
	/// </summary>
	[HideInInspector]
	public Vector3 defaultHandPosition;
	[HideInInspector]
	public Vector3 defaultOffhandPosition;

	void Awake() {
		instance = this;
		unitStats = GetComponent<UnitStats>();
		gameUnit = GetComponent<PlayerUnit>();
		playerMovement = GetComponent<PlayerMovement>();
		combatStaminaController = GetComponent<CombatStaminaController>();
		faction = GetComponent<UnitFactionStats>();
		defaultHandPosition = hand.localPosition;
		defaultOffhandPosition = offhand.localPosition;
	}

	public static Transform GetHandTransform() {
		return instance.hand;
	}

	public static Transform GetOffhandTransform() {
		return instance.offhand;
	}

	public static GhettoAnimator GetHandGhettoAnimator() {
		return instance.hand.GetComponent<GhettoAnimator>();
	}

	public static GhettoAnimator GetOffhandGhettoAnimator() {
		return instance.offhand.GetComponent<GhettoAnimator>();
	}

	public static void SetHandPosition(Vector3 localPosition) {
		instance.hand.localPosition = localPosition;
	}

	/// <summary>
	/// Takes local euler angles, as GhettoAnimator.Rotate does.
	/// </summary>
	public static void SetHandRotation(Vector3 localEulerAngles) {
		instance.hand.localEulerAngles = localEulerAngles;
	}

	public static void SetOffhandPosition(Vector3 localPosition) {
		instance.offhand.localPosition = localPosition;
	}

	public static void SetOffhandRotation(Vector3 localEulerAngles) {
		instance.offhand.localEulerAngles = localEulerAngles;
	}

	/// <summary>
	/// Turns every MouseLook on the player and its camera on or off.
	/// </summary>
	public void SetMouseLookStates(bool state) {
		foreach (MouseLook mouseLook in GetComponentsInChildren<MouseLook>()) {
			mouseLook.enabled = state;
		}
	}
}
