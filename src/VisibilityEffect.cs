/*
 * Adds concealment and camo changes to the AIVisible found through GetComponentInAncestors from
 * this effect while applied. On removal it subtracts them from that same cached component, and
 * does nothing if none was found.
 */
using UnityEngine;
/// <summary>
/// Used to change a characters visibility stats
/// </summary>
public class VisibilityEffect : DurationEffect
{
    // properties

    public float concealmentChange;
    public float camoChange;

    // fields

    private AIVisible _aiVisible;

    // functions

    protected override void OnApply()
    {
        _aiVisible = transform.GetComponentInAncestors<AIVisible>();
        if (_aiVisible)
        {
            _aiVisible.concealment += concealmentChange;
            _aiVisible.camo += camoChange;
        }
    }

    protected override void OnRemove()
    {
        if (_aiVisible)
        {
            _aiVisible.concealment -= concealmentChange;
            _aiVisible.camo -= camoChange;
        }
    }

    public override bool CanApply(Transform target)
    {
        // Only requires an AIVisible at or above the target and does not run the base
        // applied-state or condition checks; Apply still refuses an effect that is already
        // applied.
        AIVisible visible = target.GetComponentInAncestors<AIVisible>();
        if (visible)
        {
            return true;
        }
        return false;
    }

    public override string description
    {
        get
        {
            string s = base.description;
            // Zero changes are left out of the text, and negative ones show their sign.
            if (concealmentChange != 0f)
            {
                s += "\n" + concealmentChange + " concealment";
            }
            if (camoChange != 0f)
            {
                s += "\n" + camoChange + " camouflage";
            }
            return s;
        }
    }
}
