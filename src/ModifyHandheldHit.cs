/*
 * Affix that, when applied permanently, passes its hit modifications to the HandheldModel on
 * _model; its normal apply only logs, and removal does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModifyHandheldHit : HandheldItemAffix
{
    public HitMessageComponent[] hitModifications;

    public override void ApplyEffect()
    {
        print("applying effect");
    }

    public override void RemoveEffect()
    {
    }

    public override void ApplyPermanent()
    {
        print("applying permanent");
        HandheldModel model = _model.GetComponent<HandheldModel>();
        model.ModifyHitMessages(hitModifications);
    }

    public override void AddCopyToHandheldModel(GameObject targetGO)
    {
        print("adding copy to model");
        // The copy gets its own array holding the same entries, so reassigning slots in one array
        // does not change the other.
        ModifyHandheldHit hit = targetGO.AddComponent<ModifyHandheldHit>();
        List<HitMessageComponent> lis = new List<HitMessageComponent>();
        lis.AddRange(hitModifications);
        hit.hitModifications = lis.ToArray();
    }
}
