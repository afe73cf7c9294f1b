/*
 * Drives the player's sprint, crouch and dodge on top of a CharacterMotor. Input callbacks
 * registered in Start flip the isSprinting and isCrouching properties, whose setters apply and
 * undo speed, AI visibility, footstep-hearing and camera changes and then raise state events.
 * Sprint and crouch exclude each other, and both end when combat stamina reaches zero. Update
 * caches speed, reports grounded changes, charges stamina while crouched and raycasts for the
 * floor that footsteps read.
 */
using UnityEngine;
using System.Collections;
using System;

// manages player movements, i.e., the actually physical movements in the world.

public class PlayerMovement : MonoBehaviour {
    // state change events
    public event Action<bool> sprintStateChangedEvent;
    public event Action<bool> crouchStateChangedEvent;
    /// <summary>
    /// Raised from Update only on frames where motor.grounded differs from the last seen value.
    /// </summary>
    public event Action<bool> groundedStateChangedEvent;

    // movement modifiers
    public float crouchHeightOffset = .3f;
    public float crouchTransitionTime = .2f;
    /// <summary>
    /// Subtracted from footsteps.hearDistance while crouched, so 25 becomes 15 with the defaults.
    /// </summary>
    public float stepSoundReduction = 10f;
    public float sneakStepFrequency = .8f;
    public float walkStepFrequency = .6f;
    public AudioClip dodgeSound;

    // modifiers
    public float SneakSpeedReductionPercent = 0.6f;
    /// <summary>
    /// Added to forward and sideways max speed while sprinting; OnWeightChange lowers it by the
    /// current weight.
    /// </summary>
    public float sprintBonus = 3f;
    /// <summary>
    /// Added to the AI base check frequency while sprinting and removed when the sprint ends.
    /// </summary>
    public float sprintConcealment = -.5f;
    public float sneakConcealment = 5f;
    public float sneakCamo = 1f;

    public float sprintStaminaConsumptionRate = 5f;
    public float sneakStaminaConsumptionRate = 1f;

    public float dodgePower = 6f;
    public float dodgeInvulnerableTime = .1f;
    /// <summary>
    /// Combat stamina a dodge spends; the dodge is skipped if it cannot be paid.
    /// </summary>
    public float dodgeStaminaConsumption = 30f;
    public PlayerFootsteps footsteps;

    // the attached animator that we use to make the player go up and down
    // when crouching
    public GhettoAnimator crouchCamAnim;

    bool _sprintEnabled = true;

    bool _isCrouching;
    bool _sprinting;
    /// <summary>
    /// Bonus captured when the sprint began, so stopping removes exactly what was added even if
    /// sprintBonus changed meanwhile.
    /// </summary>
    float _appliedSprintBonus;
    public CharacterMotor motor;
    CharacterMotorMovement _characterMovement;
    /// <summary>
    /// Starts true, so groundedStateChangedEvent first fires on the first ungrounded frame.
    /// </summary>
    bool _lastGroundedVal = true;

    AIVisible _aiVisible;

    /// <summary>
    /// Velocity magnitude sampled at the start of Update and exposed through speed.
    /// </summary>
    float _speedLastFrame;

    Vector3 crouchCamOriginalPos;
    /// <summary>
    /// Reductions taken on crouch, kept so standing up adds back the same amounts.
    /// </summary>
    float _sneakForwardReduction;
    float _sneakSidewaysReduction;
    float _sneakBackwardsReduction;

    public static PlayerMovement instance;

    private Transform _floorTransform;

    /// <summary>
    /// Adds deltas to the motor's max speeds, with sprint applied to forward only; passing the
    /// negated values reverses a call.
    /// </summary>
    public static void ModifySpeed(float forwards, float sideways, float backwards, float sprint) {
        instance._characterMovement.maxForwardSpeed += forwards + sprint;
        instance._characterMovement.maxSidewaysSpeed += sideways;
        instance._characterMovement.maxBackwardsSpeed += backwards;
    }

    /// <summary>
    /// Shifts all three max speeds by the same delta.
    /// </summary>
    public static void ModifySpeed(float amount) {
        instance._characterMovement.maxForwardSpeed += amount;
        instance._characterMovement.maxSidewaysSpeed += amount;
        instance._characterMovement.maxBackwardsSpeed += amount;
    }

    void Awake() {
        instance = this;
        motor = GetComponent<CharacterMotor>();
        _characterMovement = motor.movement;
        _aiVisible = GetComponent<AIVisible>();
    }

    private float _speedReductionFromWeight;

    /// <summary>
    /// Input handlers go on the default input context; the direct OnWeightChange call applies the
    /// weight the player already has at startup instead of waiting for a change.
    /// </summary>
    void Start() {
        SaltInputManager.instance.defaultContext.Register(InputName.Crouch, OnCrouchDown);
        SaltInputManager.instance.defaultContext.Register(InputName.Sprint, ToggleSprint);
        SaltInputManager.instance.defaultContext.Register(InputName.Jump, OnDodgeDown);
        SaltInputManager.instance.defaultContext.Register(InputName.Vertical, OnBackwardsPressed);
        Player.unitStats.AddPostChangeObserver(UnitStat.CombatStamina, OnCombatStaminaChange);
        // The camera's resting position is captured once, and crouching moves relative to it.
        crouchCamOriginalPos = crouchCamAnim.transform.localPosition;
        Player.unitStats.AddPostChangeObserver(UnitStat.Weight, OnWeightChange);
        OnWeightChange(0, Player.unitStats.GetStat(UnitStat.Weight));
    }

    void Update() {
        _speedLastFrame = velocity.magnitude;

        bool grounded = motor.grounded;
        if (grounded != _lastGroundedVal) {
            if (groundedStateChangedEvent != null) {
                groundedStateChangedEvent(grounded);
            }
            _lastGroundedVal = grounded;
        }

        // Crouching while moving drains combat stamina at sneakStaminaConsumptionRate per second;
        // standing still while crouched blocks its regeneration instead.
        if (isCrouching) {
            // if we're crouching and moving, use a bit more stamina
            if (speed > 0) {
                Player.combatStaminaController.UsePartialStamina(Time.deltaTime * sneakStaminaConsumptionRate);
            } else {
                Player.combatStaminaController.BlockRegen();
            }
        }


        RaycastHit hitInfo;
        // Casts 3 units down from the player, skipping the player's layers; the hit transform is
        // what PlayerFootsteps reads as the floor.
        if (Physics.Raycast(transform.position, -Vector3.up, out hitInfo, 3f, LayerMaskMaster.GetMask(LayerMaskType.PhysicalMinusPlayer))) {
            _floorTransform = hitInfo.transform;
        } else {
            _floorTransform = null;
        }
    }

    void OnCombatStaminaChange(float oldValue, float newValue) {
        // Fires when the value lands at or below zero from a non-negative value, ending both
        // sprint and crouch.
        if (newValue <= 0 && oldValue >= 0) {
            OnZeroCombatStamina();
        }
    }

    void OnBackwardsPressed(InputData data) {
        // Any vertical input at or below zero, including releasing forward, ends sprinting.
        if (data.axis <= 0) {
            isSprinting = false;
        }
    }

    void OnDodgeDown(InputData data) {
        if (data.pressType != InputPressType.Pressed) {
            return;
        }
        // A dodge needs the player grounded, vertical input under .7 so a near-straight forward
        // dodge is refused, some input, and enough combat stamina; UseStamina is tested last so
        // stamina is spent only when the other tests pass.
        if (motor.grounded) {
            var front = SaltInputManager.instance.GetAxis(InputName.Vertical);
            var side = SaltInputManager.instance.GetAxis(InputName.Horizontal);

            Vector2 forward = new Vector2(side, front);

            // too much forward = not possible; dunno why movement is so screwed up when
            // using a front of 1. doesn't take into account standard forward speed?
            // dunno what the deal is either; just back off a bit
            if (front < .7f && forward.magnitude > 0 && Player.combatStaminaController.UseStamina(dodgeStaminaConsumption)) {
                // Inputs are reduced to their signs, so stick magnitude is ignored: front -0.3 and
                // side 0.8 give velocity -forward*6 + right*6 with the default dodgePower.
                float forwardMul = 0;
                if (front > 0) {
                    forwardMul = 1;
                } else if (front < 0) {
                    forwardMul = -1;
                }
                float sideMul = 0;

                if (side > 0) {
                    sideMul = 1;
                } else if (side < 0) {
                    sideMul = -1;
                }

                _characterMovement.velocity = transform.forward * forwardMul * dodgePower + transform.right * sideMul * dodgePower;
                // Invulnerability lasts dodgeInvulnerableTime; a second dodge in that window
                // removes the first filter before adding a new one.
                if (_dodgeHitMessageFilter != null) {
                    CancelInvoke("RemoveInvulnerability");
                    RemoveInvulnerability();
                }
                // The filter is both a component on the player and an entry in the unit's hit
                // filters; RemoveInvulnerability undoes both.
                _dodgeHitMessageFilter = Player.instance.gameObject.AddComponent<InvulnerabilityHitMessageFilter>();
                _dodgeHitMessageFilter.audioClip = dodgeSound;
                Player.gameUnit.hitMessageFilters.Add(_dodgeHitMessageFilter);
                // Invoke and CancelInvoke find RemoveInvulnerability by its name string, so
                // renaming that method silently stops the removal.
                Invoke("RemoveInvulnerability", dodgeInvulnerableTime);
            }
        }
    }

    InvulnerabilityHitMessageFilter _dodgeHitMessageFilter;

    /// <summary>
    /// Also called directly when a new dodge replaces one that is still active.
    /// </summary>
    void RemoveInvulnerability() {
        Player.gameUnit.hitMessageFilters.Remove(_dodgeHitMessageFilter);
        Destroy(_dodgeHitMessageFilter);
        _dodgeHitMessageFilter = null;
    }

    void OnCrouchDown(InputData data) {
        if (data.pressType == InputPressType.Pressed) {
            isCrouching = !isCrouching;
        }
    }

    /// <summary>
    /// Runs once per frame while sprinting and charges sprintStaminaConsumptionRate per second. It
    /// ends the sprint when squared velocity falls under 0.1, which is about 0.32 units per second.
    /// Clearing isSprinting anywhere else ends the loop at its next check.
    /// </summary>
    IEnumerator SprintWatchCoroutine() {
        while (isSprinting) {
            if (_characterMovement.velocity.sqrMagnitude < 0.1f) {
                isSprinting = false;
            }
            Player.combatStaminaController.UsePartialStamina(sprintStaminaConsumptionRate * Time.deltaTime);
            yield return null;
        }
    }

    void ToggleSprint(InputData data) {
        if (data.pressType == InputPressType.Pressed) {
            // A sprint can only start with positive vertical input; a second press always stops
            // it.
            var v = SaltInputManager.instance.defaultContext.GetAxis(new InputCommand(InputName.Vertical));
            if (!isSprinting) {
                if (v > 0) {
                    isSprinting = true;
                }
            } else {
                isSprinting = false;
            }
        }
    }

    void OnZeroCombatStamina() {
        isSprinting = false;
        isCrouching = false;
    }

    /// <summary>
    /// For example, a max forward speed of 10 with percent .6 gives a reduction of 6 and leaves 4;
    /// standing adds the stored 6 back even if the speed changed in between.
    /// </summary>
    void ModifySpeedForCrouch(bool crouchValue) {
        if (crouchValue) {
            _sneakForwardReduction = _characterMovement.maxForwardSpeed * SneakSpeedReductionPercent;
            _sneakBackwardsReduction = _characterMovement.maxBackwardsSpeed * SneakSpeedReductionPercent;
            _sneakSidewaysReduction = _characterMovement.maxSidewaysSpeed * SneakSpeedReductionPercent;
            _characterMovement.maxForwardSpeed -= _sneakForwardReduction;
            _characterMovement.maxBackwardsSpeed -= _sneakBackwardsReduction;
            _characterMovement.maxSidewaysSpeed -= _sneakSidewaysReduction;
        } else {
            _characterMovement.maxForwardSpeed += _sneakForwardReduction;
            _characterMovement.maxBackwardsSpeed += _sneakBackwardsReduction;
            _characterMovement.maxSidewaysSpeed += _sneakSidewaysReduction;
            _sneakForwardReduction = 0;
            _sneakSidewaysReduction = 0;
            _sneakBackwardsReduction = 0;
        }
    }

    /// <summary>
    /// Keeps sprintBonus equal to its base minus the current weight: weight 2 takes 3 to 1, then
    /// weight 5 gives 1 + (-5 + 2) = -2. A sprint already running keeps its captured bonus.
    /// </summary>
    void OnWeightChange(float oldVal, float val) {
        sprintBonus += -val - _speedReductionFromWeight;
        _speedReductionFromWeight = -val;
    }

    /// <summary>
    /// Static speed accessors route through instance, so they fail with a null reference before
    /// Awake has set it.
    /// </summary>
    public static float maxForwardSpeed {
        set {
            instance._characterMovement.maxForwardSpeed = value;
        }
        get {
            return instance._characterMovement.maxForwardSpeed;
        }
    }

    public static float maxSidewaysSpeed {
        set {
            instance._characterMovement.maxSidewaysSpeed = value;
        }
        get {
            return instance._characterMovement.maxSidewaysSpeed;
        }
    }
    public static float maxBackwardsSpeed {
        set {
            instance._characterMovement.maxBackwardsSpeed = value;
        }
        get {
            return instance._characterMovement.maxBackwardsSpeed;
        }
    }

    public bool isCrouching {
        set {
            // Repeated values are ignored, so each crouch change is applied once and reversed
            // once.
            if (_isCrouching == value)
                return;

            // Sprint is cleared before _isCrouching is set, so the sprint setter sees no crouch
            // and does not call back into this setter.
            if (isSprinting) {
                isSprinting = false;
            }

            _isCrouching = value;

            if (_isCrouching) {
                footsteps.hearDistance -= stepSoundReduction;
                _aiVisible.concealment += sneakConcealment;
                _aiVisible.camo += sneakCamo;
                crouchCamAnim.Move(crouchCamOriginalPos - new Vector3(0, crouchHeightOffset, 0), crouchTransitionTime);
            } else {
                footsteps.hearDistance += stepSoundReduction;
                _aiVisible.concealment -= sneakConcealment;
                _aiVisible.camo -= sneakCamo;
                crouchCamAnim.Move(crouchCamOriginalPos, crouchTransitionTime);
            }

            ModifySpeedForCrouch(_isCrouching);

            // Events and HandAnimator are updated only after every modifier is in place.
            if (crouchStateChangedEvent != null) {
                crouchStateChangedEvent(_isCrouching);
            }
            HandAnimator.sneaking = _isCrouching;

        }
        get {
            return _isCrouching;
        }
    }

    public bool isSprinting {
        set {

            // A request to sprint becomes a request to stop when combat stamina is exactly zero or
            // sprinting is disabled.
            if (value) {
                // double check that we're good to sprint
                if (Player.unitStats.GetStat(UnitStat.CombatStamina) == 0 || !_sprintEnabled) {
                    value = false;
                }
            }

            if (_sprinting == value)
                return;

            // Crouch is cleared before _sprinting is set, so the crouch setter's own sprint check
            // finds nothing to undo.
            if (isCrouching) {
                isCrouching = false;
            }

            _sprinting = value;

            if (_sprinting) {
                _appliedSprintBonus = sprintBonus;
                maxForwardSpeed += _appliedSprintBonus;
                maxSidewaysSpeed += _appliedSprintBonus;
                _aiVisible.baseCheckFrequency += sprintConcealment;
                // Each sprint start launches a SprintWatchCoroutine that polls isSprinting.
                StartCoroutine(SprintWatchCoroutine());
            } else {
                maxForwardSpeed -= _appliedSprintBonus;
                maxSidewaysSpeed -= _appliedSprintBonus;
                _aiVisible.baseCheckFrequency -= sprintConcealment;
            }

            if (sprintStateChangedEvent != null) {
                sprintStateChangedEvent(_sprinting);
            }
            HandAnimator.running = _sprinting;
        }
        get {
            return _sprinting;
        }
    }

    public Transform floorTransform {
        get { return _floorTransform; }
    }

    /// <summary>
    /// Live motor velocity, unlike speed, which is the magnitude cached in the last Update.
    /// </summary>
    public static Vector3 velocity {
        get {
            return instance._characterMovement.velocity;
        }
    }

    public static float speed {
        get {
            return instance._speedLastFrame;
        }
    }

    /// <summary>
    /// Disabling also ends any active sprint; enabling does not start one.
    /// </summary>
    public static bool sprintEnabled {
        set {
            instance._sprintEnabled = value;
            if (!value) {
                instance.isSprinting = false;
            }
        }
        get {
            return instance._sprintEnabled;
        }
    }
}
