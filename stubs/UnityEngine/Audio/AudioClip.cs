// Stand-in for the engine's AudioClip: a named sound of a known length, with no sample data.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        int sampleCount;
        int sampleRate = 44100;

        AudioClip()
        {
        }

        // Seconds: samples over frequency.
        public float length
        {
            get { return sampleRate > 0 ? (float)sampleCount / sampleRate : 0f; }
        }

        // The way scene builders make a clip: its length is lengthSamples / frequency seconds.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.sampleCount = lengthSamples;
            clip.sampleRate = frequency;
            return clip;
        }
    }
}
