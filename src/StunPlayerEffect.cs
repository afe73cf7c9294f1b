using UnityEngine;

public class StunPlayerEffect : DurationEffect 
{
    private static int activeStuns;

    protected override void OnApply()
    {
        MonoBehaviour fpsInput = Player.instance.GetComponent<FPSInputController>();
        fpsInput.enabled = false;
        Player.instance.SetMouseLookStates(false);
        // Stunned is counted, so overlapping stuns add up; the input and mouse-look toggles are
        // restored only when the last active stun ends.
        activeStuns++;
        Player.unitStats.AugmentStat(UnitStat.Stunned, 1f);
    }

    protected override void OnRemove()
    {
        activeStuns--;
        if (activeStuns <= 0)
        {
            activeStuns = 0;
            MonoBehaviour fpsInput = Player.instance.GetComponent<FPSInputController>();
            fpsInput.enabled = true;
            Player.instance.SetMouseLookStates(true);
        }
        Player.unitStats.AugmentStat(UnitStat.Stunned, -1f);
    }
}
