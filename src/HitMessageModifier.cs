using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Changes hits that pass by it: a weapon runs the modifiers among its model's children on every
/// hit it deals, and a unit runs those among its own children on every hit it takes.
/// </summary>
public class HitMessageModifier : MonoBehaviour, IDescription
{
    [Tooltip("Names this modifier for conditions such as HasHitMessageModifierWithTagCondition.")]
    public List<string> metaTags = new List<string>();

    public HitMessage hitMod;

    public float scalar = 1f;

    /// <summary>
    /// Scaling comes before hitMod is added, so the added values are never scaled.
    /// </summary>
    public virtual void ModifyHitMessage(HitMessage hit)
    {
        if (scalar != 1f)
            hit.ScalePowers(scalar);

        hit.Add(hitMod);
    }

    public virtual string description
    {
        get
        {
            string s = string.Empty;
            if (hitMod != null && hitMod.components.Count > 0)
            {
                s += "\n+" + hitMod.description;
            }
            if (scalar != 1f)
            {
                s += "\n" + scalar + "x damage";
            }
            return s;
        }
    }

    Transform IDescription.transform
    {
        get { return transform; }
    }
}
