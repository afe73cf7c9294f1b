/*
 * Changes the player's footstep hearDistance by volumeChange while applied and reverses the change
 * on removal; the default of -3 shrinks the distance by 3, and nothing happens if the player has
 * no footsteps component.
 */
using UnityEngine;

public class WalkVolumeAffix : ItemAffix
{
    public float volumeChange = -3;

    public override void ApplyEffect()
    {
        ChangeFootstepVolume(volumeChange);
    }

    public override void RemoveEffect()
    {
        ChangeFootstepVolume(-volumeChange);
    }

    void ChangeFootstepVolume(float vol)
    {
        PlayerFootsteps playerFootsteps = Player.instance.playerFootsteps;

        if (playerFootsteps)
        {
            playerFootsteps.hearDistance += vol;
        }
    }

    public override string description
    {
        get { return "\n" + volumeChange + " walk volume"; }
    }
}
