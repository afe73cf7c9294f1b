// Stand-in for the engine's AudioMixerGroup: a named output that sources can be routed to.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
