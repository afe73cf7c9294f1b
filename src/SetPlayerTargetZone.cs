/*
 * Trigger zone that locks the player's target onto gameUnit while any player collider is inside,
 * and unlocks it once all have left.
 */
using UnityEngine;

public class SetPlayerTargetZone : MonoBehaviour {

    public GameUnit gameUnit;

    private Collider _playerCollider;
    private int _playerCount;

    /************************************************************/

    private void OnTriggerEnter(Collider other) {
        if(other == _playerCollider || other.transform.tag == "Player" || other.transform.tag == "PlayerPart") {
            _playerCollider = other;
            // Counting entries matters because several player-tagged colliders can be inside at
            // once; the target unlocks only when the count returns to zero.
            _playerCount++;
            if (gameUnit) {
                PlayerTarget.instance.LockTarget(gameUnit);
            }
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other == _playerCollider || other.transform.tag == "Player" || other.transform.tag == "PlayerPart") {
            _playerCollider = other;
            // Clamped at zero so an extra exit cannot drive the count negative.
            _playerCount = Mathf.Max(0, _playerCount - 1);
            if (gameUnit && _playerCount == 0) {
                PlayerTarget.instance.UnlockTarget(gameUnit);
            }
        }
    }

    private void OnDestroy() {
        if(PlayerTarget.instance.target == gameUnit) {
            PlayerTarget.instance.ClearTarget();
        }
    }
}
