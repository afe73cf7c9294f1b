/*
 * Raises the player CharacterController's slope limit by a fraction of its current value and takes
 * back that same amount on removal.
 */
using UnityEngine;

public class PlayerSlopeLimitEffect : DurationEffect
{
    // properties

    public float slopeLimitBonusScalar = 0.2f;

    // fields

    private float amountAdded;

    // functions

    protected override void OnApply()
    {
        CharacterController c = Player.instance.transform.GetComponent<CharacterController>();
        // The added amount is stored so removal subtracts exactly it: a limit of 45 with scalar
        // 0.2 gains 9 and becomes 54.
        amountAdded = c.slopeLimit * slopeLimitBonusScalar;
        c.slopeLimit += amountAdded;
    }

    protected override void OnRemove()
    {
        CharacterController c = Player.instance.transform.GetComponent<CharacterController>();
        c.slopeLimit -= amountAdded;
    }

    public override string description
    {
        get
        {
            return base.description + "\n" + ((slopeLimitBonusScalar) * 100) + "% cliff climbing bonus";
        }
    }

}
