// Stand-in for the engine's message dispatch: SendMessage/Upwards/Broadcast and the lifecycle methods, found by name via reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Looks up script methods by name with reflection, from the script's own type up to but not
    /// into MonoBehaviour. It caches both the candidate list for each type and name and each type's
    /// lifecycle methods, which are also stored on the behaviour itself. Send gathers the target
    /// objects for the scope and skips inactive or destroyed ones. It then calls every matching
    /// method on each live script. With RequireReceiver it logs an error when nothing received the
    /// message.
    /// </summary>
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    internal static class Messages
    {
        internal enum Scope { Self, Upwards, Broadcast }

        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // The lifecycle methods a script type declares (most derived first), looked up once per type.
        internal sealed class Lifecycle
        {
            internal MethodInfo Awake, Start, Update, FixedUpdate, LateUpdate, OnGUI, OnEnable, OnDisable, OnDestroy, OnApplicationQuit;
        }

        static readonly Dictionary<Type, Lifecycle> lifecycles = new Dictionary<Type, Lifecycle>();
        static readonly Dictionary<(Type, string), List<MethodInfo>> candidates = new Dictionary<(Type, string), List<MethodInfo>>();

        internal static Lifecycle Of(MonoBehaviour mb)
        {
            if (mb.lifecycle != null)
                return mb.lifecycle;
            Type t = mb.GetType();
            Lifecycle l;
            if (!lifecycles.TryGetValue(t, out l))
            {
                l = new Lifecycle();
                l.Awake = FindMethod(t, "Awake", null, false);
                l.Start = FindMethod(t, "Start", null, false);
                l.Update = FindMethod(t, "Update", null, false);
                l.FixedUpdate = FindMethod(t, "FixedUpdate", null, false);
                l.LateUpdate = FindMethod(t, "LateUpdate", null, false);
                l.OnGUI = FindMethod(t, "OnGUI", null, false);
                l.OnEnable = FindMethod(t, "OnEnable", null, false);
                l.OnDisable = FindMethod(t, "OnDisable", null, false);
                l.OnDestroy = FindMethod(t, "OnDestroy", null, false);
                l.OnApplicationQuit = FindMethod(t, "OnApplicationQuit", null, false);
                lifecycles[t] = l;
            }
            mb.lifecycle = l;
            return l;
        }

        static List<MethodInfo> Candidates(Type type, string name)
        {
            List<MethodInfo> list;
            if (candidates.TryGetValue((type, name), out list))
                return list;
            list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
                        list.Add(m);
                }
            }
            candidates[(type, name)] = list;
            return list;
        }

        // The most derived method of that name taking nothing or (when allowed) the value; a given value
        // prefers the one-parameter form, no value prefers the parameterless one.
        internal static MethodInfo FindMethod(Type type, string name, object value, bool allowParameter)
        {
            MethodInfo noParam = null;
            MethodInfo oneParam = null;
            foreach (MethodInfo m in Candidates(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0)
                {
                    if (noParam == null)
                        noParam = m;
                }
                else if (allowParameter && oneParam == null && Accepts(ps[0].ParameterType, value))
                {
                    oneParam = m;
                }
            }
            return value != null ? (oneParam ?? noParam) : (noParam ?? oneParam);
        }

        static bool Accepts(Type parameterType, object value)
        {
            if (value == null)
                return !parameterType.IsValueType;
            return parameterType.IsInstanceOfType(value);
        }

        // Calls a method on a script, logging (not throwing) what it throws, as the engine does. Returns its result.
        internal static object Call(MonoBehaviour target, MethodInfo m, object[] args)
        {
            if (m == null)
                return null;
            try
            {
                return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        internal static void Send(GameObject go, string methodName, object value, SendMessageOptions options, Scope scope)
        {
            List<GameObject> targets = new List<GameObject>();
            if (scope == Scope.Upwards)
            {
                for (Transform t = go.transform; (object)t != null; t = t.parentTransform)
                    targets.Add(t.go);
            }
            else if (scope == Scope.Broadcast)
            {
                CollectTree(go, targets);
            }
            else
            {
                targets.Add(go);
            }
            bool received = false;
            foreach (GameObject target in targets)
            {
                if (target.destroyed || !target.inHierarchy)
                    continue;
                foreach (Component c in target.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed)
                        continue;
                    MethodInfo m = FindMethod(mb.GetType(), methodName, value, true);
                    if (m == null)
                        continue;
                    received = true;
                    Call(mb, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        static void CollectTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children)
                CollectTree(child.go, list);
        }
    }
}
