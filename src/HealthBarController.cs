/*
 * Drives the player's health bar as current health over max health. It listens for changes to
 * either stat on the player's UnitStats and also fills the bar once at start.
 */
using UnityEngine;
using UnityEngine.UI;
public class HealthBarController : StatBarController
{
    private UnitStats _playerStats;
    public void OnHealthChange(float oldHealth, float currentHealth)
    {
        var maxHealth = _playerStats.GetStat(UnitStat.MaxHealth);
        // A zero max health leaves the bar unchanged instead of dividing by zero; for example, 30
        // of 120 sets 0.25.
        if (maxHealth != 0)
        {
            var healthPercentage = currentHealth / maxHealth;
            SetSliderValue(healthPercentage);
        }
    }

    void OnMaxHealthChange(float oldVal,float newVal)
    {
        // A max-health change re-reads current health so that the ratio is recomputed with the new
        // maximum.
        OnHealthChange(0, _playerStats.GetStat(UnitStat.Health));
    }
    
    public override void Start()
    {
        base.Start();
        _playerStats = Player.instance.transform.GetComponent<UnitStats>();
        _playerStats.AddPostChangeObserver(UnitStat.Health,OnHealthChange);
        _playerStats.AddPostChangeObserver(UnitStat.MaxHealth, OnMaxHealthChange);
        OnHealthChange(0, _playerStats.GetStat(UnitStat.Health));
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
