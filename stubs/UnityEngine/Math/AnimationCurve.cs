// Stand-in for the engine's AnimationCurve: keys sorted by time, cubic Hermite between them, clamped outside.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationCurve
    {
        private List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] keys)
        {
            SetKeys(keys);
        }

        // A copy of the keys, in time order.
        public Keyframe[] keys
        {
            get { return m_Keys.ToArray(); }
        }

        // Replaces the key at index and returns where it ends up after re-sorting by time.
        public int MoveKey(int index, Keyframe key)
        {
            if (index < 0 || index >= m_Keys.Count)
                throw new ArgumentOutOfRangeException("index");
            m_Keys.RemoveAt(index);
            int at = 0;
            while (at < m_Keys.Count && m_Keys[at].time <= key.time) at++;
            m_Keys.Insert(at, key);
            return at;
        }

        public float Evaluate(float time)
        {
            int count = m_Keys.Count;
            if (count == 0) return 0f;
            Keyframe first = m_Keys[0];
            if (count == 1 || time <= first.time) return first.value;
            Keyframe last = m_Keys[count - 1];
            if (time >= last.time) return last.value;

            // Last key whose time is <= time; the loop ends before the final key.
            int lo = 0;
            int hi = count - 1;
            while (hi - lo > 1)
            {
                int mid = (lo + hi) / 2;
                if (m_Keys[mid].time <= time) lo = mid;
                else hi = mid;
            }

            Keyframe k0 = m_Keys[lo];
            Keyframe k1 = m_Keys[hi];
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;

            // An infinite tangent makes the segment a step that holds the left value.
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;

            float s = (time - k0.time) / dt;
            float s2 = s * s;
            float s3 = s2 * s;
            float h00 = 2f * s3 - 3f * s2 + 1f;
            float h10 = s3 - 2f * s2 + s;
            float h01 = -2f * s3 + 3f * s2;
            float h11 = s3 - s2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }

        private void SetKeys(Keyframe[] keys)
        {
            m_Keys = new List<Keyframe>();
            if (keys == null) return;
            foreach (Keyframe k in keys)
            {
                int at = m_Keys.Count;
                while (at > 0 && m_Keys[at - 1].time > k.time) at--;
                m_Keys.Insert(at, k);
            }
        }
    }
}
