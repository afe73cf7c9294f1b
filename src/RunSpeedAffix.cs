/*
 * Raises the player's forward, sideways and backward maximum speeds by set amounts while applied
 * and lowers them by the same amounts on removal.
 */
using UnityEngine;

public class RunSpeedAffix : ItemAffix
{
    public float forward = 3;
    public float sideways = 3;
    public float backwards = 3;

    CharacterMotorMovement _characterMovement;

    public override void ApplyEffect()
    {
        characterMovement.maxForwardSpeed += forward;
        characterMovement.maxSidewaysSpeed += sideways;
        characterMovement.maxBackwardsSpeed += backwards;
    }

    public override void RemoveEffect()
    {
        characterMovement.maxForwardSpeed -= forward;
        characterMovement.maxSidewaysSpeed -= sideways;
        characterMovement.maxBackwardsSpeed -= backwards;
    }

    CharacterMotorMovement characterMovement
    {
        get
        {
            // Looked up on first use and then cached, so the player's CharacterMotor must exist by
            // the first apply or remove.
            if (_characterMovement == null)
            {
                _characterMovement = Framework.playerTransform.GetComponent<CharacterMotor>().movement;
            }

            return _characterMovement;
        }

        set { _characterMovement = value; }
    }

    public override string description
    {
        get
        {
            string desc = base.description;
            // Only the forward bonus appears in the text.
            desc += "\n" + forward + " run speed";
            return desc;
        }
    }
}
