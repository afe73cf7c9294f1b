/*
 * Raises the player's base jump height by bonusHeight while applied and lowers it by the same
 * amount on removal.
 */
using UnityEngine;

public class JumpHeightAffix : ItemAffix
{
    public float bonusHeight = 2;

    public override void ApplyEffect()
    {
        Framework.playerTransform.GetComponent<CharacterMotor>().jumping.baseHeight += bonusHeight;
    }

    public override void RemoveEffect()
    {
        Framework.playerTransform.GetComponent<CharacterMotor>().jumping.baseHeight -= bonusHeight;
    }
}
