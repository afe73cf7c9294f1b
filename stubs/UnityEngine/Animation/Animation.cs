// Stand-in for the engine's legacy Animation: a named clip plays for its length (Play() until Stop); each frame
// after Update its Transform localPosition curves are sampled and its events sent to this object, as the engine does.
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

        /// <summary>
        /// Unity's Play() starts the default clip and returns false when there is none. In this
        /// stub it picks no clip and never joins the sampled list, so nothing moves, and it returns
        /// true whenever the component is active and enabled.
        /// </summary>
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
            current = clip;
            startTime = Time.time;
            sampledTime = -1f;
            if (!active.Contains(this))
                active.Add(this);
            return true;
        }

        [NonSerialized] AnimationClip current;
        [NonSerialized] float startTime, sampledTime;
        static readonly List<Animation> active = new List<Animation>();

        // Called by EngineLoop each frame between Update and LateUpdate.
        internal static void SampleAll()
        {
            foreach (Animation a in active.ToArray())
            {
                if (a == null || !a.playing || a.current == null)
                {
                    active.Remove(a);
                    continue;
                }
                if (a.isActiveAndEnabled)
                    a.Sample();
            }
        }

        void Sample()
        {
            AnimationClip clip = current;
            // Time is clamped at the clip's length here, while the engine follows the clip's wrap
            // mode.
            float t = Mathf.Min(Time.time - startTime, clip.length);
            foreach (AnimationClip.Curve c in clip.curves)
            {
                Transform target = string.IsNullOrEmpty(c.path) ? transform : transform.Find(c.path);
                if (target == null)
                    continue;
                Vector3 p = target.localPosition;
                float v = c.curve.Evaluate(t);
                // Only localPosition.x, .y and .z curves are applied in this stub; the engine
                // animates any curve property.
                if (c.property == "localPosition.x") p.x = v;
                else if (c.property == "localPosition.y") p.y = v;
                else if (c.property == "localPosition.z") p.z = v;
                target.localPosition = p;
            }
            float from = sampledTime;
            sampledTime = t;
            foreach (AnimationEvent e in clip.events)
            {
                if (e.time > from && e.time <= t && playing && current == clip)
                    SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
            }
            if (t >= clip.length)
                active.Remove(this);
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            clips[newName] = clip;
        }

        public void Stop()
        {
            playing = false;
            current = null;
            active.Remove(this);
        }
    }

    // Stand-in for the engine's AnimationEvent: a function sent by name at a time of its clip.
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    // Stand-in for the engine's AnimationClip: a named length of time, with Transform localPosition curves and events.
    public class AnimationClip : Object
    {
        public float length;

        internal struct Curve
        {
            internal string path, property;
            internal AnimationCurve curve;
        }

        [NonSerialized] internal List<Curve> curves = new List<Curve>();
        [NonSerialized] List<AnimationEvent> eventList = new List<AnimationEvent>();

        public AnimationEvent[] events
        {
            get { return eventList.ToArray(); }
            set { eventList = new List<AnimationEvent>(value); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            eventList.Add(evt);
            eventList.Sort((a, b) => a.time.CompareTo(b.time));
        }

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            curves.RemoveAll(c => c.path == relativePath && c.property == propertyName);
            if (curve != null)
                curves.Add(new Curve { path = relativePath, property = propertyName, curve = curve });
        }
    }
}
