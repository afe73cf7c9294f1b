using UnityEngine;

// this class applies a buff to the strength stat if the player is not grounded
// there's some precaution to remove it if necessary, in case the state changes twice
// elsewhere in the code

public class StrengthBuffWhileJumping : MonoBehaviour {

    public float buffAmount = 1;

    float amountBuffed;

    void Start() {
        PlayerMovement.instance.groundedStateChangedEvent += OnGroundedStateChanged;
    }

    void OnGroundedStateChanged(bool state) {
        // Adds the buff once when leaving the ground; any other change removes it, so repeated
        // events don't stack.
        if (!state && amountBuffed == 0) {
            Player.unitStats.AugmentStat(UnitStat.Strength, buffAmount);
            amountBuffed = buffAmount;
        } else if (amountBuffed > 0) {
            Player.unitStats.AugmentStat(UnitStat.Strength, -amountBuffed);
            amountBuffed = 0;
        }
    }
}
