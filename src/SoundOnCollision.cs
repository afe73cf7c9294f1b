/*
 * On every collision this object enters, plays clip at its position through SoundMaster.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundOnCollision : MonoBehaviour
{
	public AudioClip clip;

	void OnCollisionEnter (Collision c)
	{
		SoundMaster.PlayAtLoc(clip, transform.position);
	}
}
