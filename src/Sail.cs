/*
 * Interactive sail that toggles between raised and lowered and, while raised, pushes its nearest
 * ancestor rigidbody along its forward direction each physics step. Subclasses change visuals
 * through the OnRaise and OnLower hooks, which run after the state flag and sounds are set.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Sail : InteractionReceiver {
    public AudioClip toggleSound;
    public AudioClip openSound;

    public float sailPower;
    public float windPower;

    private Rigidbody _parentRigidbody;
    private bool _isRaised;
    private float _actualPower;

    public override void OnInteract() {
        Toggle();
    }

    public void Raise() {
        _isRaised = true;
        if (openSound) {
            GetComponent<AudioSource>().PlayOneShot(openSound);
        }
        if (toggleSound) {
            GetComponent<AudioSource>().PlayOneShot(toggleSound);
        }
        
        OnRaise();
    }

    public void Lower() {
        _isRaised = false;
        if (toggleSound) {
            GetComponent<AudioSource>().PlayOneShot(toggleSound);
        }
        
        OnLower();
    }

    public void Toggle() {
        if (isRaised) {
            Lower();
        } else {
            Raise();
        }
    }

    protected virtual void OnEnable() {
        // Looked up again each time the component is enabled, so the cached rigidbody follows the
        // current hierarchy.
        _parentRigidbody = transform.GetComponentInAncestors<Rigidbody>();
    }

    void FixedUpdate() {
        if (isRaised && _parentRigidbody) {
            // Example: windPower 10, sailPower 2, speedBonus 1; facing the wind gives windAngle 1
            // and force 13, facing against it clamps to 0 and gives 3, then Time.timeScale scales
            // both.
            float windAngle = Mathf.Clamp01(Vector3.Dot(transform.forward, WindMaster.windDirection));
            _parentRigidbody.AddForce(transform.forward * (windAngle * windPower + sailPower + BoatMaster.speedBonus) * Time.timeScale);
        }
    }

    protected virtual void OnRaise() {
    }

    protected virtual void OnLower() {

    }

    public bool isRaised { get { return _isRaised; } }
}
