using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

// this class handles the tracking of the player's stamina reserves
// and determines whether the player has enough stamina to do
// certain actions

// stamina is gained by eating - each food has a normal stamina
// value, which goes to 'normal food', and a special stamina value
// which goes to 'special stamina'

public class PlayerStamina : MonoBehaviour, ISavable {

    /// <summary>
    /// Amounts in one stamina request, split by which reserve pays: normal goes to Food, special to
    /// SpecialStamina.
    /// </summary>
    public struct StaminaChange {
        public StaminaChange(float normal) {
            this.normal = normal;
            this.special = 0;
        }
        public StaminaChange(float normal, float special) {
            this.normal = normal;
            this.special = special;
        }
        /// <summary>
        /// Sum of both parts; UseStamina compares this against the two reserves combined.
        /// </summary>
        public float total {
            get { return normal + special; }
        }
        public float normal;
        public float special;
    }

    // used to attach some modifier to the player's stamina use

    public enum StaminaTag
    {
        Sprint,
        Attack,
        Swim,
        Walk,
        Passive
    }

    /// <summary>
    /// Registers as the static instance, so only the last PlayerStamina awakened is reachable
    /// through it.
    /// </summary>
    void Awake() {
        instance = this;
        SaveMaster.RegisterSavable(this);
    }

    public event Action staminaChangeEvent;
    public event Action specialStaminaUsedEvent;
    public event Action normalStaminaUsedEvent;
    public event Action newStaminaEffectEvent;
    public event Action nonPassiveStaminaUsedEvent;

    public UnitStats playerStats;

    private StaminaEffect _staminaEffect;
    public static PlayerStamina instance;

    public StaminaEffect staminaEffect {
        get { return _staminaEffect; }
    }

    /// <summary>
    /// True while either reserve is positive; a negative value in one can offset the other.
    /// </summary>
    public bool haveStamina {
        get {
            var food = playerStats.GetStat(UnitStat.Food);
            var special = playerStats.GetStat(UnitStat.SpecialStamina);
            if (food + special > 0) {
                return true;
            }
            return false;
        }
    }

    // returns true if we have enough stamina to perform the request action
    public bool UseStamina(float amount, StaminaTag tag) {
        // The active effect decides how the amount splits between reserves; without one, all of it
        // is normal.
        StaminaChange change;
        if (staminaEffect) {
            staminaEffect.OnUseStamina(amount, tag, out change);
        } else {
            change = new StaminaChange(amount);
        }

        // if we don't have enough even with our special stamina, return false
        float specialStamina = playerStats.GetStat(UnitStat.SpecialStamina);
        float foodStamina = playerStats.GetStat(UnitStat.Food);
        // Fails with nothing spent when the combined reserves fall short, so no partial spend
        // happens.
        if (specialStamina + foodStamina < change.total) {
            return false;
        }

        // reduce the char's stamina by the required amounts
        if (staminaEffect) {
            // Runs the effect hook only after the affordability check has passed.
            staminaEffect.OnUseStaminaEffect();
        }


        var specDiff = specialStamina - change.special;
        var normalDiff = foodStamina - change.normal;

        // Shortfall in one reserve is moved to the other. Example: special 3, food 50, change (0,
        // 10): specDiff is -7, so 3 comes from special and 7 from food.
        if (specDiff < 0) {
            // do our best: reduce the special stamina to 0 and then take
            // the rest from the food
            var useSpecial = change.special + specDiff;
            var useNormal = change.normal - specDiff;
            change = new StaminaChange(useNormal, useSpecial);
        }
        else if (normalDiff < 0) {
            var useNormal = change.normal + normalDiff;
            var useSpecial = change.special - normalDiff;
            change = new StaminaChange(useNormal, useSpecial);
        }

        // Events fire only for a reserve actually drawn from; a zero part raises nothing.
        if (change.special > 0) {
            playerStats.AugmentStat(UnitStat.SpecialStamina, -change.special);
            if (specialStaminaUsedEvent != null) {
                specialStaminaUsedEvent();
            }
        }
        // remove special stamina effect if you run out of special stamina
        if (playerStats.GetStat(UnitStat.SpecialStamina) <= 0) {
            RemoveStaminaEffect();
        }

        if (change.normal > 0) {
            playerStats.AugmentStat(UnitStat.Food, -change.normal);
            if (normalStaminaUsedEvent != null) {
                normalStaminaUsedEvent();
            }
        }

        if (staminaChangeEvent != null) {
            staminaChangeEvent();
        }

        // Passive drains such as regen and upkeep are excluded from this event.
        if (tag != StaminaTag.Passive) {
            if (nonPassiveStaminaUsedEvent != null) {
                nonPassiveStaminaUsedEvent();
            }
        }
        return true;
    }

    // returns false if we couldn't add the stamina effect
    public bool AddStaminaEffect(StaminaEffect effect) {
        // given a stamina effect that exists...
        if (effect != null) {
            // if we don't have enough stamina to add the full amount
            // of the special stamina raiser, don't add it
            if (!CanAddStamina(effect.staminaAmount)) {
                return false;
            }
        }

        // destroy the current effect, if it exists
        if (_staminaEffect) {
            // Destroy is deferred to end of frame, so the old effect's OnTerminate runs later than
            // this call.
            GameObject.Destroy(_staminaEffect);
        }
        // if the effect is not null, add it to the player's gameobject,
        // initialize it and add the stamina to our special stamina count
        if (effect != null) {
            // convert our current special stamina to regular stamina so we don't
            // lose it
            ConvertStaminaToNormal();

            // add the special stamina
            playerStats.AugmentStat(UnitStat.SpecialStamina, effect.staminaAmount);
            if (staminaChangeEvent != null) {
                staminaChangeEvent();
            }

            // add the actual effect
            _staminaEffect = effect.CopyTo(gameObject);

            // let everyone know we have a new stamina effect (for HUD display etc.)
            if (newStaminaEffectEvent != null) {
                newStaminaEffectEvent();
            }
            return true;
        }
        else {
            // A null argument clears the effect and reports false after destroying any current
            // one.
            _staminaEffect = null;
            return false;
        }
    }

    // add a stamina effect without doing any checks or adding any stamina
    public bool AddStaminaEffectPlain(StaminaEffect effect) {
        if (_staminaEffect) {
            GameObject.Destroy(_staminaEffect);
        }
        if (effect != null) {
            _staminaEffect = effect.CopyTo(gameObject);
            if (newStaminaEffectEvent != null) {
                newStaminaEffectEvent();
            }
            return true;
        }
        _staminaEffect = null;
        return false;
    }

    /// <summary>
    /// Leaves the field pointing at the destroyed component; Unity's bool check then treats it as
    /// absent.
    /// </summary>
    public void RemoveStaminaEffect() {
        if (_staminaEffect) {
            GameObject.Destroy(_staminaEffect);
        }
    }

    public bool AddNormalStamina(float amount) {
        if (CanAddStamina(amount)) {
            playerStats.AugmentStat(UnitStat.Food, amount);
            if (staminaChangeEvent != null) {
                staminaChangeEvent();
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Limit applies to the sum of both reserves; an amount exactly reaching MaxFood is allowed.
    /// </summary>
    public bool CanAddStamina(float amount) {
        float specialStamina = playerStats.GetStat(UnitStat.SpecialStamina);
        float foodStamina = playerStats.GetStat(UnitStat.Food);
        var total = specialStamina + foodStamina;
        float maxStamina = playerStats.GetStat(UnitStat.MaxFood);
        if (total + amount > maxStamina) {
            return false;
        }
        return true;
    }

    public void OnSave(string saveStringPrefix) {
        float normalFood = playerStats.GetStat(UnitStat.Food);
        float specialFood = playerStats.GetStat(UnitStat.SpecialStamina);
        // Saved as one combined value; special and normal are not stored apart.
        PlayerPrefs.SetFloat(saveStringPrefix + "Stamina", normalFood + specialFood);
    }

    public void OnLoad(string saveStringPrefix) {
        if (PlayerPrefs.HasKey(saveStringPrefix + "Stamina")) {
            var food = PlayerPrefs.GetFloat(saveStringPrefix + "Stamina");
            // Everything loads into Food, so special stamina comes back as normal.
            playerStats.SetStat(UnitStat.Food, food);
            if (staminaChangeEvent != null) {
                staminaChangeEvent();
            }			
        }
    }

    public void OnDeleteSave(string prefix) {
        PlayerPrefs.DeleteKey(prefix + "Stamina");
        PlayerPrefs.DeleteKey(prefix + "SpecialStamina");
    }

    /// <summary>
    /// Clears special before adding to Food, so the amount is counted once.
    /// </summary>
    private void ConvertStaminaToNormal() {
        float specialStamina = playerStats.GetStat(UnitStat.SpecialStamina);
        playerStats.SetStat(UnitStat.SpecialStamina, 0);
        playerStats.AugmentStat(UnitStat.Food, specialStamina);
    }
}
