/*
 * While enabled, polls at a fixed period for any collider near the player whose MetaTag shares a
 * tag with metaTags, and sparks each time one is found.
 */
using UnityEngine;
using System.Collections;

public class MetaTagNearPlayerActionSparker : ActionSparker
{
    public string[] metaTags;
    public float checkFrequency = 1.0f;
    public float distance = 10.0f;
    
    /// <summary>
    /// Checks immediately on enable, then once every checkFrequency seconds, sparking on every
    /// check that finds a match.
    /// </summary>
    IEnumerator Check()
    {
        while(true)
        {
            if(IsTagNearby())
            {
                SparkAction();
            }
            yield return new WaitForSeconds(checkFrequency);
        }
    }

    void OnEnable()
    {
        StartCoroutine(Check());
    }

    /// <summary>
    /// Stops the polling loop. OnEnable starts a fresh one.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
    }

    private bool IsTagNearby()
    {
        // The sphere is centred on the player, not on this object.
        Collider[] hitColliders = Physics.OverlapSphere(Player.instance.transform.position, distance);
        foreach(Collider hitCollider in hitColliders)
        {
            MetaTag meta = hitCollider.GetComponent<MetaTag>();
            if(meta != null)
            {
                // The first collider whose tags intersect ends the search with true.
                if(Taxonomy.Intersects(meta.tags, metaTags))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
