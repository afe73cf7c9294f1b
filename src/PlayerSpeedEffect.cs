using UnityEngine;

/// <summary>
/// Adjusts player speed through PlayerMovement.ModifySpeed with a generic amount, skipped when
/// zero, plus forward, sideways, backward and sprint values, and passes every value negated on
/// removal.
/// </summary>
public class PlayerSpeedEffect : DurationEffect
{
    public float forwards = 0;
    public float backwards = 0;
    public float sideways = 0;
    public float sprint = 0;

    // speed adjustment
    public float amount = 0.5f;
    
    protected override void OnApply()
    {
        if (amount != 0f)
        {
            PlayerMovement.ModifySpeed(amount);
        }
        PlayerMovement.ModifySpeed(forwards, sideways, backwards, sprint);
    }

    protected override void OnRemove()
    {
        if (amount != 0f)
        {
            PlayerMovement.ModifySpeed(-amount);
        }
        PlayerMovement.ModifySpeed(-forwards, -sideways, -backwards, -sprint);
    }

    public override string description
    {
        get
        {
            string s = base.description;
            // A positive generic amount replaces the directional lines, while sprint is listed
            // either way and only positive values appear; amount 0 with forwards 2 gives the base
            // text plus a forward speed line.
            if(amount > 0)
            {
                s += "\n" + amount + " speed";
            }
            else
            {
                if(forwards > 0)
                {
                    s += "\n" + forwards + " forward speed";
                }
                if(backwards > 0)
                {
                    s += "\n" + backwards + " backwards speed";
                }
                if(sideways > 0)
                {
                    s += "\n" + sideways + " sideways speed";
                }
            }
            if (sprint > 0)
            {
                s += "\n" + sprint + " sprint speed";
            }
            return s;
        }
    }
}
