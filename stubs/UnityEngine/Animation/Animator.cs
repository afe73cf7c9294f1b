// Stand-in for the engine's Animator: no state machine runs, but parameter values are kept and read back.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        // Not copied by Instantiate: a clone starts with no parameters set.
        [NonSerialized] Dictionary<int, float> floats = new Dictionary<int, float>();
        [NonSerialized] Dictionary<int, bool> bools = new Dictionary<int, bool>();

        public float speed { get; set; } = 1f;

        // A fixed 32-bit FNV-1a hash of the UTF-8 name: the same id in every run.
        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
            {
                hash ^= b;
                hash *= 16777619;
            }
            return unchecked((int)hash);
        }

        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { floats[id] = value; }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { bools[id] = value; }

        public bool GetBool(string name)
        {
            bool v;
            bools.TryGetValue(StringToHash(name), out v);
            return v;
        }

        // With no transitions to use it up, a trigger stays set.
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { bools[id] = true; }
    }
}
