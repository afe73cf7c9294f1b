using UnityEngine;

/// <summary>
/// Loops every child audio source and sets their volume from the wind strength.
/// </summary>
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
		// Replaces any inspector list with every AudioSource under this object.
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
			// Strength 6 or below gives zero or a NaN volume with fractional ramps; maxVolume 0.5,
			// ramp 2, strength 9 gives 0.0625.
			float volume = Mathf.Pow((WindMaster.instance.currentStrength - 6) / (6 / maxVolume), volumeRampIntensity);
			foreach(AudioSource windSound in windSounds)
			{
				windSound.volume = volume;
			}
		}
	}
}
