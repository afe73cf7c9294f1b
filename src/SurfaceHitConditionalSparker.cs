/*
 * Sparks the Conditional with the hit message each time the required HitableSurface reports a hit.
 */
using UnityEngine;

[RequireComponent(typeof(HitableSurface))]
public class SurfaceHitConditionalSparker : ConditionalSparker 
{
	void Awake()
	{
		GetComponent<HitableSurface>().surfaceHit += OnSurfaceHit;
	}
	
	bool OnSurfaceHit(HitMessage hit)
	{
		SparkConditional(hit);
		return true;
	}
}
