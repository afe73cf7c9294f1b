/*
 * Food use. A StaminaEffect on this object takes precedence over normalStamina, both for checking
 * whether the player can take the stamina and for adding it. foodConsumedEvent is raised after
 * each use. The description shows the food value and, when consumption is below certain, the
 * consume chance.
 */
using UnityEngine;

public class StaminaOnClick : ItemClickEffect, IDescription
{
    public event System.Action foodConsumedEvent;

    public float normalStamina;

    private StaminaEffect _staminaEffect;

    protected override void OnApply()
    {
        if (_staminaEffect)
        {
            PlayerStamina.instance.AddStaminaEffect(_staminaEffect);    
        }
        else
        {
            PlayerStamina.instance.AddNormalStamina(normalStamina);
        }

        if (foodConsumedEvent != null)
        {
            foodConsumedEvent.Invoke();
        }
    }

    protected override bool CanApply()
    {
        // Cached here so OnApply adds the same component whose amount was checked.
        _staminaEffect = GetComponent<StaminaEffect>();
        if (_staminaEffect)
        {
            if (PlayerStamina.instance.CanAddStamina(_staminaEffect.staminaAmount))
            {
                return true;
            }
        }
        else
        {
            if (PlayerStamina.instance.CanAddStamina(normalStamina))
            {
                return true;
            }
        }

        return false;
    }

    public string description
    {
        get
        {
            string text = string.Empty;
            if (normalStamina > 0)
            {
                text = "\n" + normalStamina + " food";
            }
            if (consumeChance < 1)
            {
                // Example: consumeChance 0.75 gives " (75 consume chance)". The cast truncates, so
                // 0.999 shows 99.
                text += " (" + ((int)(consumeChance*100)) + " consume chance)";
            }
            return text;
        }
    }

    Transform IDescription.transform
    {
        get { return transform; }
    }
}
