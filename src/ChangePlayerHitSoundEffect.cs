/*
 * Swaps the player unit's hit sound for newHitSound, or the default block sound when
 * useDefaultBlockSound is set, and restores the sound saved at apply time on removal.
 */
using UnityEngine;

public class ChangePlayerHitSoundEffect : Effect
{
    // properties
    public AudioClip newHitSound;
    public bool useDefaultBlockSound;

    // fields
    AudioClip _oldSound;

    // functions

    protected override void OnApply()
    {
        _oldSound = Player.gameUnit.hitSound;
        if (useDefaultBlockSound)
        {
            Player.gameUnit.hitSound = SoundMaster.instance.defaultBlockSound;
        }
        else
        {
            Player.gameUnit.hitSound = newHitSound;
        }
    }

    protected override void OnRemove()
    {
        Player.gameUnit.hitSound = _oldSound;
    }
}
