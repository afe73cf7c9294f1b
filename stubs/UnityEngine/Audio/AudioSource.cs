// Stand-in for the engine's AudioSource: no sound is made, but what plays and for how long is tracked on the game clock.
using System;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        AudioClip currentClip;

        // Changing the clip stops what is playing.
        public AudioClip clip
        {
            get { return currentClip; }
            set
            {
                if ((object)value != (object)currentClip)
                    playing = false;
                currentClip = value;
            }
        }

        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public float spatialBlend { get; set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        // Playback state is not copied by Instantiate: a clone starts silent.
        [NonSerialized] bool playing;
        [NonSerialized] double playStart;
        [NonSerialized] double oneShotsEnd = double.NegativeInfinity;

        // True from Play until Stop or until the clip's length has passed (never ends while looping),
        // and while a PlayOneShot clip lasts. A disabled source or inactive object plays nothing.
        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled)
                {
                    Stop();
                    return false;
                }
                if (playing && !loop && Time.now - playStart >= currentClip.length - 1e-6)
                    playing = false;
                return playing || Time.now < oneShotsEnd - 1e-6;
            }
        }

        // Starts the current clip from the beginning; without a clip, or on a disabled source, nothing plays.
        public void Play()
        {
            if ((object)clip == null || !isActiveAndEnabled)
                return;
            playing = true;
            playStart = Time.now;
        }

        public void Stop()
        {
            playing = false;
            oneShotsEnd = double.NegativeInfinity;
        }

        // Plays over whatever is playing without changing clip; ignored for a null clip.
        public void PlayOneShot(AudioClip clip)
        {
            if ((object)clip == null || !isActiveAndEnabled)
                return;
            oneShotsEnd = Math.Max(oneShotsEnd, Time.now + clip.length);
        }
    }
}
