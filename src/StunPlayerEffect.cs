using UnityEngine;

public class StunPlayerEffect : DurationEffect 
{

    protected override void OnApply()
    {
        MonoBehaviour fpsInput = Player.instance.GetComponent<FPSInputController>();
        fpsInput.enabled = false;
        Player.instance.SetMouseLookStates(false);
        // Stunned is counted, so overlapping stuns add up; the input and mouse-look toggles are
        // not counted.
        Player.unitStats.AugmentStat(UnitStat.Stunned, 1f);
    }

    protected override void OnRemove()
    {
        MonoBehaviour fpsInput = Player.instance.GetComponent<FPSInputController>();
        fpsInput.enabled = true;
        Player.instance.SetMouseLookStates(true);
        Player.unitStats.AugmentStat(UnitStat.Stunned, -1f);
    }
}
