/*
 * Gives static access to the game's sound playback. Music plays on this object's own AudioSource,
 * and short interface sounds play on quickSoundSource. PlayAtLoc creates a temporary GameObject
 * with its own positioned AudioSource and a DestroyAfterTime timer for it. Music on the own source
 * stops whenever SaveMaster raises its load event.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundMaster : MonoBehaviour
{
    public static SoundMaster instance;

	public AudioSource quickSoundSource;
	public AudioClip pickupSound;
    public AudioClip critSound;
    public AudioClip cripplingBlowSound;
    public AudioClip moneySound;
	public AudioClip itemEquipSound;
	public AudioClip defaultBlockSound;
	public AudioClip questCompleteSound;

    /// <summary>
    /// This reports this object's own source, not MusicMaster's.
    /// </summary>
    public static bool isMusicPlaying
    {
        get { return instance.GetComponent<AudioSource>().isPlaying; }
    }

    public static void PlayPickupSound ()
    {
        PlayQuick(instance.pickupSound);
    }

    public static void PlayMusic (AudioClip clip)
    {
        instance.GetComponent<AudioSource>().clip = clip;
        instance.GetComponent<AudioSource>().Play();
    }

    public static void PlayQuick (AudioClip clip)
    {
		if (clip == null)
			return;
		AudioSource quickSoundSource = instance.quickSoundSource;
		// Only one quick sound plays at a time, and a new one cuts off the previous one.
		if (quickSoundSource.isPlaying)
			quickSoundSource.Stop();
		quickSoundSource.clip = clip;
		quickSoundSource.Play();
    }

    public static void StopMusic ()
    {
        instance.GetComponent<AudioSource>().Stop();
    }

    public static void StopMusic (AudioClip clip)
    {
        // The music stops only if it is still this clip, so a caller cannot end a track it did not
        // start.
        if (instance.GetComponent<AudioSource>().clip == clip)
            StopMusic();
    }

    public static void PlayAtLoc (AudioClip clip, Vector3 location, float volume, float spatialBlend, AudioMixerGroup mixerGroup)
    {
        GameObject subGO = new GameObject();
        subGO.transform.position = location;

        DestroyAfterTime destroyTimer = subGO.AddComponent<DestroyAfterTime>();

        AudioSource newSource = subGO.AddComponent<AudioSource>();
        newSource.outputAudioMixerGroup = mixerGroup;
        newSource.volume = volume;
        newSource.spatialBlend = spatialBlend;

        newSource.Stop();
        newSource.clip = clip;
        newSource.Play();

        // The timer gets the clip length plus one second, so a 2.5 s clip keeps its object for 3.5
        // s. clip must not be null.
        destroyTimer.lifetime = clip.length + 1f;
        destroyTimer.StartCounting();
    }

    public static void PlayAtLoc (AudioClip clip, Vector3 location)
    {
        // Defaults are full volume, a fully 3D spatialBlend of 1 and no mixer group.
        PlayAtLoc (clip, location, 1f, 1f, null);
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        SaveMaster.instance.loadEvent += OnLoad;
    }

    void OnLoad ()
    {
        StopMusic();
    }
}
