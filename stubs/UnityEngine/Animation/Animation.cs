// Stand-in for the engine's legacy Animation: no clips are sampled; a named clip plays for its length, Play() until Stop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        [NonSerialized] bool playing;
        [NonSerialized] float endTime = float.PositiveInfinity;
        [NonSerialized] Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public bool isPlaying
        {
            get { return playing && isActiveAndEnabled && Time.time < endTime; }
        }

        public bool Play()
        {
            if (!isActiveAndEnabled)
                return false;
            playing = true;
            endTime = float.PositiveInfinity;
            return true;
        }

        public bool Play(string animation)
        {
            AnimationClip clip;
            if (!isActiveAndEnabled || !clips.TryGetValue(animation, out clip))
                return false;
            playing = true;
            endTime = Time.time + clip.length;
            return true;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            clips[newName] = clip;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    // Stand-in for the engine's AnimationClip: a named length of time.
    public class AnimationClip : Object
    {
        public float length;
    }
}
