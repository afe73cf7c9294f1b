/*
 * Persists player health through the save system and restarts from the initial load when health
 * drops to zero or below.
 */
using UnityEngine;

// manages the game rules of the player - defines what happens
// when player's health reaches 0

public class PlayerHealth : MonoBehaviour, ISavable {

    public UnitStats playerStats;

    void Awake() {
        SaveMaster.RegisterSavable(this);
        playerStats.AddPostChangeObserver(UnitStat.Health, OnHealthChange);
    }

    /// <summary>
    /// Called after every health change; any value at or under zero triggers
    /// SaveMaster.InitialLoad.
    /// </summary>
    public void OnHealthChange(float oldVal, float newVal) {
        if (newVal <= 0) {
            SaveMaster.InitialLoad();
        }
    }

    public void OnSave(string prefix) {
        var val = playerStats.GetStat(UnitStat.Health);
        PlayerPrefs.SetFloat(prefix + "PlayerHealth", val);
    }

    /// <summary>
    /// With no stored key, as after OnDeleteSave, health is set to MaxHealth.
    /// </summary>
    public void OnLoad(string prefix) {
        var key = prefix + "PlayerHealth";
        if (PlayerPrefs.HasKey(key)) {
            var val = PlayerPrefs.GetFloat(key);
            playerStats.SetStat(UnitStat.Health, val);
        } else {
            // player hasn't been saved/died; reset to max
            playerStats.SetStat(UnitStat.Health, playerStats.GetStat(UnitStat.MaxHealth));
        }
    }

    public void OnDeleteSave(string prefix) {
        var key = prefix + "PlayerHealth";
        PlayerPrefs.DeleteKey(key);
    }
}
