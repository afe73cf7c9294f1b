/*
 * Plays a surface-matched footstep and alerts AI hearing each time the player is grounded, moving
 * and a full step interval has passed since the last step; the interval follows the sprint and
 * crouch events from PlayerMovement.
 */
using UnityEngine;

// Provides footstep sounds for the player and makes sounds that
// the AIHearing component definitely hears!

[RequireComponent(typeof(SurfaceHitSound))]
public class PlayerFootsteps : MonoBehaviour {
    /// <summary>
    /// Radius passed to AIHearing; PlayerMovement lowers it while crouched and restores it on
    /// standing.
    /// </summary>
    public float hearDistance = 25;

    public float walkStepInterval = .5f;
    public float runStepInterval = .3f;
    public float crouchStopInterval = .8f;
    public float minSpeed = .3f;

    public CharacterMotor motor;
    float _stepInterval;
    float _lastStepTime;

    public SurfaceHitSound _surfaceHitSound;

    public static PlayerFootsteps instance;
    void Awake() {
        instance = this;
        _surfaceHitSound = GetComponent<SurfaceHitSound>();
    }

    void Start() {
        PlayerMovement.instance.sprintStateChangedEvent += UpdateMovementState;
        PlayerMovement.instance.crouchStateChangedEvent += UpdateMovementState;
        _stepInterval = walkStepInterval;
    }

    void Update() {
        // With the default walk interval of .5, a player moving faster than minSpeed steps twice a
        // second.
        if (PlayerMovement.speed > minSpeed && motor.grounded && Time.time > _lastStepTime + _stepInterval) {
            _lastStepTime = Time.time;

            // The floor comes from PlayerMovement's downward raycast; no floor, or a floor without
            // HitableSurface, plays the default sound.
            var floorTransform = Player.playerMovement.floorTransform;
            if (floorTransform) {
                HitableSurface hitSurface = floorTransform.GetComponent<HitableSurface>();
                if (hitSurface) {
                    _surfaceHitSound.Play(hitSurface.type);
                } else {
                    _surfaceHitSound.Play(SurfaceType.Default);
                }
            } else {
                _surfaceHitSound.Play(SurfaceType.Default);
            }
            AIHearing.MakeSound(transform, hearDistance);
        }
    }

    /// <summary>
    /// The flag argument is ignored and both flags are reread, so sprinting wins over crouching and
    /// neither means walking.
    /// </summary>
    void UpdateMovementState(bool state) {
        if (PlayerMovement.instance.isSprinting) {
            _stepInterval = runStepInterval;
        } else if (PlayerMovement.instance.isCrouching) {
            _stepInterval = crouchStopInterval;
        } else {
            _stepInterval = walkStepInterval;
        }
    }

}
