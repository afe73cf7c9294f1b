/*
 * Player GameUnit that saves and restores health, reacts to damage with GUI feedback, a hit sound
 * and one of two camera hit animations, and runs death and respawn. On death it stops movement and
 * input, shows the death GUI and schedules RespawnAfterDeath after deathDuration seconds. Respawn
 * either deletes a hardcore save and loads the main menu, or restores movement and reloads through
 * SaveMaster.InitialLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerUnit : GameUnit, ISavable {
        
    public GUIObject deathGUI;
    public AudioClip hitSound;

    public float deathDuration = 3f;
    
    protected override void  OnAwake() {
        // Registering in OnAwake lets SaveMaster call the health OnSave and OnLoad with a prefix.
        SaveMaster.RegisterSavable(this);
    }

    public override void Start() {
        base.Start();
        takeDamageEvent += GUIMaster.ShowIncomingDamage;
        takeDamageEvent += PlayCameraHitAnimation;
    }

    protected override void OnDeath() {
        if(TriggerMaster.instance) {
            TriggerMaster.instance.ActivateTrigger("PlayerDeath");
        }
        if(deathGUI) {
            deathGUI.Show();
        }

        //turn off player movement
        CharacterMotor characterMotor = Framework.playerTransform.GetComponent<CharacterMotor>();
        characterMotor.enabled = false;
        InputMaster.MuteAll();
        //turn off game play (player input)

        Invoke("RespawnAfterDeath"
            
            , deathDuration);
    }

   
    public override bool OnGameUnitHit(HitMessage hit) {
        // Returns true only for a hit the base accepts that is tagged NotForceful; forceful hits
        // play the hit sound and return false.
        if(base.OnGameUnitHit(hit)) {
            if (hit.metaTags.Contains(HitMessageMetaTag.NotForceful))
                return true;
            if(GetComponent<AudioSource>()) {
                GetComponent<AudioSource>().clip = hitSound;
                GetComponent<AudioSource>().Play();
            }
        }
        return false;
    }

    

    private void PlayCameraHitAnimation(float damage, HitMessage hit) {
        if (hit.metaTags.Contains(HitMessageMetaTag.NotForceful))
            return;
        // A Roll with 0.5 chooses which of the two damage triggers fires.
        if (RandomExtensions.Roll(0.5f)) {
            Player.instance.cameraAnimator.SetTrigger("Damaged1");
        } else {
            Player.instance.cameraAnimator.SetTrigger("Damaged2");
        }
    }

    public void OnSave(string prefix) {
        float health = unitStats.GetStat(UnitStat.Health);
        PlayerPrefs.SetFloat(prefix + "PlayerHealth", health);
    }

    public void OnLoad(string prefix) {
        string healthKey = prefix + "PlayerHealth";
        if (PlayerPrefs.HasKey(healthKey)) {
            //we are restoring health from a save point
            float health = PlayerPrefs.GetFloat(healthKey);
            // A saved health of zero or less restarts at MaxHealth instead of leaving the player
            // dead after loading.
            if(health <= 0) {
                health = unitStats.GetStat(UnitStat.MaxHealth);
            }
            unitStats.SetStat(UnitStat.Health, health);
        } else {
            // Without a saved key health starts full.
            unitStats.SetStat(UnitStat.Health, unitStats.GetStat(UnitStat.MaxHealth));
        }
    }

    public void OnDeleteSave(string prefix) {
        string healthKey = prefix + "PlayerHealth";
        PlayerPrefs.DeleteKey(healthKey);
    }

    /**********************************************************/

    private void RespawnAfterDeath() {
        int hardcore = PlayerPrefs.GetInt(SaveMaster.currentSaveID + "Hardcore");
        // Hardcore mode is read from PlayerPrefs under the current save ID; a value of 1 deletes
        // that save before loading the menu, so no respawn happens.
        if(hardcore == 1) {
            //trigger death mechanics if in hardcore
            int saveToDelete = SaveMaster.currentSaveID;
            SaveMaster.DeleteSave(saveToDelete);

            SceneManager.LoadScene("MainMenu");
            return;
        }

        deathGUI.Hide();

        //turn on player movement
        CharacterMotor characterMotor = Framework.playerTransform.GetComponent<CharacterMotor>();
        characterMotor.enabled = true;
        // Reactivating every hitable surface restores hit detection for the respawned player.
        foreach (HitableSurface hitableSurface in hitableSurfaces) {
            hitableSurface.isActive = true;
        }
        // Reloading through SaveMaster restores saved state, including health through OnLoad.
        SaveMaster.InitialLoad();
    }
}
