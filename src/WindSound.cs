/*
 * Loops every AudioSource on this object and its children, and while volumeFromWind is set, gives
 * them all one volume from how far the wind strength exceeds a threshold.
 */
using UnityEngine;

public class WindSound : MonoBehaviour 
{
	public AudioSource[] windSounds;
	public bool volumeFromWind = true;
	public float volumeRampIntensity = 2;
	public float minIntensityThreshold = 6;
	[Range(0.0f, 1.0f)]
	public float maxVolume = 0.5f;

	void Start () 
	{
		// This replaces any array assigned in the inspector with every AudioSource found on this
		// object and its children.
		windSounds = gameObject.GetComponentsInChildren<AudioSource>();
        foreach(AudioSource windSound in windSounds)
        {
            windSound.loop = true;
            windSound.Play();
        }
    }
	
	void Update()
	{
		if(volumeFromWind)
		{
			// Strength at or below minIntensityThreshold gives zero volume; maxVolume 0.5,
			// ramp 2, threshold 6, strength 9 gives 0.0625.
			float volume = Mathf.Pow(Mathf.Max(0f, (WindMaster.instance.currentStrength - minIntensityThreshold) / (6 / maxVolume)), volumeRampIntensity);
			foreach(AudioSource windSound in windSounds)
			{
				windSound.volume = volume;
			}
		}
	}
}
