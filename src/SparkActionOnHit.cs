/*
 * Sparks its actions, passing the hit message, when the HitableSurface it watches (this object's
 * own if none is set) is hit with every required meta tag.
 */
using System.Linq;
using UnityEngine;

public class SparkActionOnHit : ActionSparker
{
    public HitableSurface hitableSurfaceScript;
    public HitMessageMetaTag[] requiredHitTags;

    protected override void Start()
    {
        base.Start();

        if (!hitableSurfaceScript)
            hitableSurfaceScript = GetComponent<HitableSurface>();

        if (hitableSurfaceScript)
            hitableSurfaceScript.surfaceHit += OnSurfaceHit;
    }

    bool OnSurfaceHit(HitMessage hit)
    {
        // Every listed tag must be present. An empty array lets every hit through.
        foreach (HitMessageMetaTag tag in requiredHitTags)
        {
            if (!hit.metaTags.Contains(tag))
                return false;
        }

        SparkAction(hit);

        return true;
    }
}
