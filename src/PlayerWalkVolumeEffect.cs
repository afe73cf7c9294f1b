/*
 * Changes the player's footstep hear distance by volumeChange on apply and by its negation on
 * removal, both through ChangeFootstepVolume. The change is skipped when the player has no
 * footsteps component.
 */
using UnityEngine;

public class PlayerWalkVolumeEffect : Effect
{
    // properties
    public float volumeChange = -3f;

    // functions

    protected override void OnApply()
    {
        ChangeFootstepVolume(volumeChange);
    }

    protected override void OnRemove()
    {
        ChangeFootstepVolume(-volumeChange);
    }

    private void ChangeFootstepVolume(float vol)
    {
        PlayerFootsteps playerFootsteps = Player.instance.playerFootsteps;
        if (playerFootsteps)
        {
            playerFootsteps.hearDistance += vol;
        }
    }

    public override string description
    {
        get
        {
            return "\n" + volumeChange + " walk volume";
        }
    }
}
