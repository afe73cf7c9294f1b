using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One hit: a power for each hit type, meta tags, the point struck and the transform the hit came
/// from. Weapons send it with SendMessage("OnHit"); a component exists at most once per tag.
/// </summary>
[Serializable]
public class HitMessage
{
    public List<HitMessageComponent> components = new List<HitMessageComponent>();
    public List<HitMessageMetaTag> metaTags = new List<HitMessageMetaTag>();

    /// <summary>
    /// Where the hit landed and who dealt it; set by the weapon at the moment of the hit.
    /// </summary>
    [HideInInspector]
    public Vector3 point;
    [HideInInspector]
    public Transform transform;

    /// <summary>
    /// Powers of these types are the ones strength scales.
    /// </summary>
    static readonly HitMessageTag[] physicalTags = new HitMessageTag[] {
        HitMessageTag.Axe, HitMessageTag.Slash, HitMessageTag.Pierce, HitMessageTag.Pick, HitMessageTag.Blunt,
    };

    /// <summary>
    /// Each power varies by up to this fraction either way when randomized.
    /// </summary>
    const float randomVariance = 0.1f;

    public float totalPower
    {
        get
        {
            float total = 0f;
            foreach (HitMessageComponent c in components)
            {
                total += c.power;
            }
            return total;
        }
    }

    /// <summary>
    /// Powers as "10 Slash, 5 Blunt", with no leading or trailing newline.
    /// </summary>
    public string description
    {
        get
        {
            List<string> parts = new List<string>();
            foreach (HitMessageComponent c in components)
            {
                parts.Add(c.power + " " + c.tag);
            }
            return string.Join(", ", parts.ToArray());
        }
    }

    /// <summary>
    /// A deep copy: changing the copy's components or tags leaves this message as it is.
    /// </summary>
    public HitMessage Copy()
    {
        HitMessage copy = new HitMessage();
        foreach (HitMessageComponent c in components)
        {
            copy.components.Add(new HitMessageComponent(c.tag, c.power));
        }
        copy.metaTags.AddRange(metaTags);
        copy.point = point;
        copy.transform = transform;
        return copy;
    }

    /// <summary>
    /// Adds the other message's powers tag by tag and takes on its meta tags; point and transform
    /// stay this message's.
    /// </summary>
    public void Add(HitMessage other)
    {
        if (other == null)
        {
            return;
        }
        AddRange(other.components);
        foreach (HitMessageMetaTag tag in other.metaTags)
        {
            if (!metaTags.Contains(tag))
            {
                metaTags.Add(tag);
            }
        }
    }

    /// <summary>
    /// Adds each power to the component with the same tag, or adds a new component for a new tag;
    /// a negative power takes back what an earlier call added.
    /// </summary>
    public void AddRange(IEnumerable<HitMessageComponent> additions)
    {
        foreach (HitMessageComponent addition in additions)
        {
            HitMessageComponent existing = components.Find(c => c.tag == addition.tag);
            if (existing != null)
            {
                existing.power += addition.power;
            }
            else
            {
                components.Add(new HitMessageComponent(addition.tag, addition.power));
            }
        }
    }

    public void ScalePowers(float scalar)
    {
        foreach (HitMessageComponent c in components)
        {
            c.power *= scalar;
        }
    }

    /// <summary>
    /// Scales only the physical powers (axe, slash, pierce, pick, blunt).
    /// </summary>
    public void ScalePhysicalPowers(float scalar)
    {
        foreach (HitMessageComponent c in components)
        {
            if (Array.IndexOf(physicalTags, c.tag) >= 0)
            {
                c.power *= scalar;
            }
        }
    }

    /// <summary>
    /// Varies each power by up to 10% either way, then with critChance (0 to 1) scales every power
    /// by critMultiplier and tags the hit Critical.
    /// </summary>
    public void RandomizeAndCrit(float critChance, float critMultiplier)
    {
        foreach (HitMessageComponent c in components)
        {
            c.power *= UnityEngine.Random.Range(1f - randomVariance, 1f + randomVariance);
        }
        if (UnityEngine.Random.value < critChance)
        {
            ScalePowers(critMultiplier);
            if (!metaTags.Contains(HitMessageMetaTag.Critical))
            {
                metaTags.Add(HitMessageMetaTag.Critical);
            }
        }
    }

    /// <summary>
    /// A new message: a copy of a with b added. Neither operand is changed, so hit += mod replaces
    /// the variable's message rather than changing the one it held.
    /// </summary>
    public static HitMessage operator +(HitMessage a, HitMessage b)
    {
        HitMessage sum = a.Copy();
        sum.Add(b);
        return sum;
    }
}
