// Stand-in for the engine's legacy Animation: no clips are sampled; it plays from Play until Stop.
using System;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        [NonSerialized] bool playing;

        public bool isPlaying
        {
            get { return playing && isActiveAndEnabled; }
        }

        public bool Play()
        {
            if (!isActiveAndEnabled)
                return false;
            playing = true;
            return true;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
