/*
 * Applies master volume to the AudioListener and scaled music volume to MusicMaster at Start and
 * whenever sound options change. It unsubscribes on destroy.
 */
using UnityEngine;

public class VolumeOptions : MonoBehaviour
{
    public float musicVolumeMultiplier = 0.4f;
	
	void updateOption ()
	{
		// Without a MusicMaster, the master volume is not applied either.
		if (MusicMaster.instance == null)
			return;
		AudioListener.volume = GameOptionsMaster.instance.masterVolume;
        // A music option of 0.8 × 0.4 gives 0.32, which also becomes the volume that later
        // fade-ins rise to.
        MusicMaster.instance.volume = GameOptionsMaster.instance.musicVolume * musicVolumeMultiplier;
	}

    // Use this for initialization
	void Start ()
	{
		updateOption();
	
		GameOptionsMaster.instance.onSoundOptionsUpdated += updateOption;
	}

	void OnDestroy () {
		if (GameOptionsMaster.instance != null) {
			GameOptionsMaster.instance.onSoundOptionsUpdated -= updateOption;
		}
	}
}
