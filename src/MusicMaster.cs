/*
 * Acts as a single music player around this object's AudioSource. Awake stores the static
 * instance, OnDestroy clears it, and most static calls do nothing while it is null. Play switches
 * clips at once. FadeIn starts a clip at volume zero, raises it to normalVolume and schedules
 * OnMusicDone at the clip's end, which fades the clip in again while loop is set. FadeOut lowers
 * the volume and stops the source. A fade-in that is running sets _fadingIn, which stops a
 * fade-out or keeps one from starting.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class MusicMaster : MonoBehaviour
{
    public static MusicMaster instance;

    public float fadeInSpeed = 0.5f;
    public float fadeOutSpeed = 0.5f;
    [Range (0f,1f)] public float normalVolume;

    /// <summary>
    /// This reads and writes the static instance's AudioSource, not necessarily this component's
    /// own.
    /// </summary>
    public bool loop
    {
        get { return instance.GetComponent<AudioSource>().loop; }
        set { instance.GetComponent<AudioSource>().loop = value; }
    }

    public AudioClip clip { get { return GetComponent<AudioSource>().clip; } }

    float _volume = 1f;
    public float volume
    {
        get { return _volume; }
        // Sets the source volume immediately, and the volume the next fade-in rises to.
        set { _volume = value;  normalVolume = value;  GetComponent<AudioSource>().volume = value;  }
    }

    bool _fadingIn = false;

    public static void Play (AudioClip clip)
    {
        Play (clip, false);
    }
	
    public static void Play(AudioClip clip, bool interrupt)
    {
		if (instance)
		{
			// if music is already playing, do nothing
			if (!interrupt && instance.GetComponent<AudioSource>().isPlaying)
				return;
			
			instance.GetComponent<AudioSource>().Stop();
			instance.GetComponent<AudioSource>().clip = clip;
			instance.GetComponent<AudioSource>().Play();
		}
    }

    public static void FadeOut ()
    {
        if (instance)
        {
            // Clearing loop first keeps OnMusicDone from fading the clip back in after it stops.
            instance.loop = false;
            instance.StartCoroutine(instance.FadeOutCoroutine());
        }
    }

    public static void FadeOut (AudioClip clip)
    {
        if (clip == instance.clip)
            FadeOut();
    }

    public static void FadeIn (AudioClip clip)
    {
        if (instance)
        {
            // A playing track is never replaced here, so a call during playback does nothing.
            if (instance.GetComponent<AudioSource>().isPlaying)
                return;

            instance.GetComponent<AudioSource>().volume = 0f;
            instance.GetComponent<AudioSource>().clip = clip;
            instance.GetComponent<AudioSource>().Play();

            // OnMusicDone is scheduled just past the clip's end. For a 120 s clip, it runs at
            // 120.01 s.
            instance.Invoke("OnMusicDone", clip.length + 0.01f);

            instance.StartCoroutine(instance.FadeInCoroutine());
        }
    }

	void Awake()
	{
		instance = this;
	}

    void Start()
    {
        // normalVolume is scaled by the options value once at Start; with 0.8 from options and 0.5
        // set here, the result is 0.4. Later option changes set it through volume.
        normalVolume = GameOptionsMaster.instance.musicVolume * normalVolume;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnMusicDone ()
    {
        // FadeIn goes ahead only once the source has stopped, so the clip restarts only after it
        // has ended.
        if (loop)
            FadeIn(GetComponent<AudioSource>().clip);
    }

    IEnumerator FadeInCoroutine ()
    {
        _fadingIn = true;

        float t = 0;
        // t rises by fadeInSpeed each second. At 0.5 the fade takes about 2 seconds. normalVolume
        // is read every frame, so a volume change during the fade takes effect at once.
        while (t < 1f)
        {
            t += Time.deltaTime * fadeInSpeed;
            GetComponent<AudioSource>().volume = Mathf.Lerp(0f, normalVolume, t);
            yield return null;
        }

        _fadingIn = false;
    }

    IEnumerator FadeOutCoroutine ()
    {
        // A fade-out never starts during a fade-in. If one begins midway, the loop exits and the
        // source is left playing.
        if (GetComponent<AudioSource>().isPlaying && !_fadingIn)
        {
            float t = 0;

            float startVolume = GetComponent<AudioSource>().volume;
            while (t < 1f && !_fadingIn)
            {
                t += Time.deltaTime * fadeOutSpeed;
                GetComponent<AudioSource>().volume = Mathf.Lerp(startVolume, 0f, t);
                yield return null;
            }
            if (!_fadingIn)
            {
                GetComponent<AudioSource>().Stop();
                // Restoring the volume after Stop makes the next Play start at normalVolume rather
                // than silent.
                GetComponent<AudioSource>().volume = normalVolume;
            }
        }
    }
}
