/*
 * Turns targetTransform toward the player by at most speed radians per second, optionally ignoring
 * any height difference.
 */
using UnityEngine;

public class LookTowardsPlayer : MonoBehaviour
{
    public Transform targetTransform;
    public float speed;
    public bool lockY;
    private Transform _playerTransform;

    void Update()
    {
        Vector3 dest = _playerTransform.position - targetTransform.position;
        // Zeroing y keeps the turn horizontal; a player at (3,5,4) from the target gives the
        // direction (3,0,4).
        if (lockY) dest = new Vector3(dest.x, 0, dest.z);

        float step = speed * Time.deltaTime;
        // A zero magnitude delta keeps the vector's length, so only its direction turns, by up to
        // step radians this frame.
        Vector3 forward = Vector3.RotateTowards(targetTransform.forward, dest, step, 0f);

        targetTransform.rotation = Quaternion.LookRotation(forward);
    }

    void Start()
    {
        if (!targetTransform)
        {
            targetTransform = transform;
        }

        // Player.instance must exist by Start, because Update reads this transform every frame.
        _playerTransform = Player.instance.transform;
    }
}
