/*
 * Runs when the item is clicked: every Effect on this object or its children is either applied in
 * place or transferred to the player, depending on dontTransfer. Use is refused when any child
 * DurationEffect says it cannot apply to the player.
 */
using UnityEngine;

public class ApplyEffectOnClick : ItemClickEffect
{
    public bool dontTransfer;

    protected override void OnApply()
    {
        Effect[] effects = GetComponentsInChildren<Effect>();
        if (dontTransfer)
        {
            foreach (var e in effects)
            {
                e.Apply();
            }
        }
        else
        {
            foreach (var e in effects)
            {
                e.Transfer(Player.instance.transform);
            }
        }
    }

    protected override bool CheckInternalConditions(object o)
    {
        if (base.CheckInternalConditions(o))
        {
            // This check runs only after the base conditions pass, and the first DurationEffect
            // that refuses ends the check.
            DurationEffect[] components = GetComponentsInChildren<DurationEffect>();
            foreach (var d in components)
            {
                if (!d.CanApply(Player.instance.transform))
                {
                    return false;
                }
            }

            return true;
        }

        return false;
    }
}
