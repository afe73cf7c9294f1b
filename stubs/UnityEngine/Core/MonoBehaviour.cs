// Stand-in for the engine's MonoBehaviour: script base class with coroutines, Invoke and print.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Coroutines and pending Invokes live in the shared EngineLoop.coroutines and
    /// EngineLoop.invokes lists. The Stop and Cancel methods act only on entries whose owner is
    /// this script, and CancelInvoke marks them done rather than removing them.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal Messages.Lifecycle lifecycle;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutine.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        // The method is found by name (any access level) and may take the value as its one parameter.
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.FindMethod(GetType(), methodName, value, true);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
            IEnumerator routine = (IEnumerator)m.Invoke(this, args);
            return Coroutine.Start(this, routine, methodName);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
                routine.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in EngineLoop.coroutines)
            {
                if (co.owner == this && co.routine == routine)
                    co.Stop();
            }
        }

        // Stops the coroutines that were started by this name.
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in EngineLoop.coroutines)
            {
                if (co.owner == this && co.methodName == methodName)
                    co.Stop();
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in EngineLoop.coroutines)
            {
                if (co.owner == this)
                    co.Stop();
            }
        }

        // Calls the parameterless method of that name after time (scaled seconds), in the frame's Invoke phase.
        public void Invoke(string methodName, float time)
        {
            MethodInfo m = Messages.FindMethod(GetType(), methodName, null, false);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            EngineLoop.invokes.Add(new EngineLoop.PendingInvoke(this, m, Time.time + time));
        }

        public void CancelInvoke()
        {
            foreach (EngineLoop.PendingInvoke inv in EngineLoop.invokes)
            {
                if (inv.owner == this)
                    inv.done = true;
            }
        }

        public void CancelInvoke(string methodName)
        {
            foreach (EngineLoop.PendingInvoke inv in EngineLoop.invokes)
            {
                if (inv.owner == this && inv.method.Name == methodName)
                    inv.done = true;
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
