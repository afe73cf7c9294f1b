/*
 * A food effect that raises all three player max speeds by speedIncrease while active and takes
 * the same amount back when the component is destroyed.
 */
using UnityEngine;

// this special stamina causes the player to run faster.

public class RunSpeedFood : StaminaEffect {

    public float speedIncrease = 1;

    protected override void OnInitialize() {
        // The motor is fetched from Framework.playerTransform each time, not from the object this
        // effect sits on.
        var movement = Framework.playerTransform.GetComponent<CharacterMotor>().movement;
        movement.maxForwardSpeed += speedIncrease;
        movement.maxSidewaysSpeed += speedIncrease;
        movement.maxBackwardsSpeed += speedIncrease;
    }

    protected override void OnTerminate() {
        var movement = Framework.playerTransform.GetComponent<CharacterMotor>().movement;
        movement.maxForwardSpeed -= speedIncrease;
        movement.maxSidewaysSpeed -= speedIncrease;
        movement.maxBackwardsSpeed -= speedIncrease;
    }

    /// <summary>
    /// Copies only speedIncrease; StaminaEffect.CopyTo copies the shared fields and then calls
    /// Initialize, which applies the boost.
    /// </summary>
    protected override StaminaEffect AddCopyToGO(GameObject go) {
        var effect = go.AddComponent<RunSpeedFood>();
        effect.speedIncrease = speedIncrease;
        return effect;
    }

    public override string description {
        get {
            return base.description + "Increases run speed\n";
        }
    }
}
