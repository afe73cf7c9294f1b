/*
 * Adds fixed amounts to the player motor's base and extra jump heights while applied and subtracts
 * them on removal; both steps do nothing if the player has no CharacterMotor.
 */
using UnityEngine;

public class PlayerJumpHeightEffect : DurationEffect 
{

    public float baseJumpHeightAddition;
    public float extraJumpHeightAddition;

    protected override void OnApply()
    {
        CharacterMotor motor = Player.instance.GetComponent<CharacterMotor>();
        if (motor)
        {
            motor.jumping.baseHeight += baseJumpHeightAddition;
            motor.jumping.extraHeight += extraJumpHeightAddition;
        }
    }

    protected override void OnRemove()
    {
        CharacterMotor motor = Player.instance.GetComponent<CharacterMotor>();
        if (motor)
        {
            motor.jumping.baseHeight -= baseJumpHeightAddition;
            motor.jumping.extraHeight -= extraJumpHeightAddition;
        }
    }

    public override string description
    {
        get
        {
            string s = string.Empty;
            if(baseJumpHeightAddition > 0f)
            {
                // Shown scaled by ten and truncated, so an addition of 0.55 reads as 5 jump
                // height; zero or negative additions are not listed.
                s += "\n" + (int)(baseJumpHeightAddition * 10) + " jump height";
            }
            if (extraJumpHeightAddition > 0f)
            {
                s += "\n" + (int)(extraJumpHeightAddition * 10) + " extra jump height";
            }
            s += base.description;
            return s;
        }
    }

}
