/*
 * While applied, registers this object's required HitMessageFilter in the unit's filter list, and
 * removes that same cached instance on removal.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(HitMessageFilter))]
public class AddHitFilterEffect : UnitEffect
{
    // fields

    private HitMessageFilter _filter;

    // functions

    protected override void OnApply()
    {
        base.OnApply();
        _filter = GetComponent<HitMessageFilter>();
        gameUnit.hitMessageFilters.Add(_filter);
    }

    protected override void OnRemove()
    {
        base.OnRemove();
        gameUnit.hitMessageFilters.Remove(_filter);
    }
}
