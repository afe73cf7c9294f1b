/*
 * Starts the attached AudioSource when the item is activated and stops it when the item is
 * deactivated.
 */
#pragma warning disable 0649

using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundOnItemActivated : MonoBehaviour {
	
	public SoundOnItemActivated(){}
	
	public void OnActivated()
	{
		GetComponent<AudioSource>().Play();
	}
	
	public void OnDeactivated()
	{
		GetComponent<AudioSource>().Stop();
	}
}
