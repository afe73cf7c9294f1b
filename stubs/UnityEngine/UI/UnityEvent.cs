// Stand-in for the engine's UnityEvent and UnityAction: listener lists added at run time and invoked in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    // Only run-time listeners: a clone (Instantiate) starts with none, as the engine does not serialize them.
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized]
        internal List<Delegate> listeners = new List<Delegate>();

        internal void Add(Delegate call)
        {
            if (listeners == null)
                listeners = new List<Delegate>();
            if (call != null)
                listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            if (listeners != null)
                listeners.Clear();
        }

        // The listeners as they were when Invoke began; ones added or removed meanwhile wait for the next call.
        internal Delegate[] Snapshot()
        {
            return listeners == null ? new Delegate[0] : listeners.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void Invoke()
        {
            foreach (Delegate d in Snapshot())
                ((UnityAction)d)();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Snapshot())
                ((UnityAction<T0>)d)(arg0);
        }
    }
}
