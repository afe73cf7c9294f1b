using UnityEngine;

/// <summary>
/// Bobs the hands about their rest position as the player moves, in step with the player's
/// speed: larger while running, smaller while sneaking, and easing out while bob is off or the
/// player stands still.
/// </summary>
public class HandAnimator : MonoBehaviour {
    public static HandAnimator instance;

    public static bool bob = true;
    public static bool sneaking;
    public static bool running;

    [Tooltip("Bob at walking pace: x side to side, y up and down.")]
    public Vector2 bobSize = new Vector2(0.01f, 0.02f);
    [Tooltip("Side-to-side swings per unit of distance moved; the hands go up and down twice per swing.")]
    public float bobsPerUnit = 0.3f;
    public float runningScale = 1.5f;
    public float sneakingScale = 0.5f;
    [Tooltip("How quickly the bob grows and fades.")]
    public float easeSpeed = 5f;
    [Tooltip("Speed below which the player counts as standing still.")]
    public float minSpeed = 0.1f;

    Vector3 _restPosition;
    float _phase;
    float _amount;

    void Awake() {
        instance = this;
        _restPosition = transform.localPosition;
    }

    void Update() {
        float speed = PlayerMovement.instance ? PlayerMovement.speed : 0;
        float target = 0;
        if (bob && speed > minSpeed) {
            target = running ? runningScale : (sneaking ? sneakingScale : 1);
            _phase += speed * bobsPerUnit * 2 * Mathf.PI * Time.deltaTime;
        }
        _amount = Mathf.Lerp(_amount, target, easeSpeed * Time.deltaTime);
        Vector3 offset = new Vector3(Mathf.Sin(_phase) * bobSize.x, Mathf.Sin(2 * _phase) * bobSize.y, 0);
        transform.localPosition = _restPosition + offset * _amount;
    }
}
