/*
 * On every trigger entry, plays clip at this object's position through SoundMaster.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundOnTriggerEnter : MonoBehaviour
{
	public AudioClip clip;

	void OnTriggerEnter (Collider c)
	{
		SoundMaster.PlayAtLoc(clip, transform.position);
	}
}
