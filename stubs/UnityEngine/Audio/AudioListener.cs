// Stand-in for the engine's AudioListener: only the global volume setting.
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
