/*
 * Adds its hit message components to the handheld model while applied; removal passes copies with
 * each power negated and the same tag, so the two calls cancel.
 */
using UnityEngine;

public class HitMessageBuff : HandheldModelEffect
{
    // properties

    public HitMessageComponent[] buffs;

    // functions

    protected override void OnApply()
    {
        _handheldModel.ModifyHitMessages(buffs);
    }

    protected override void OnRemove()
    {
        HitMessageComponent[] modBuffs = new HitMessageComponent[buffs.Length];
        for (int i = 0; i < buffs.Length; i++)
        {
            modBuffs[i] = new HitMessageComponent(buffs[i].tag, -buffs[i].power);
        }
        _handheldModel.ModifyHitMessages(modBuffs);
    }

}
