// Stand-in's own frame loop (not an engine API): runs the engine's per-frame phases over all live objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal sealed class PendingInvoke
        {
            internal readonly MonoBehaviour owner;
            internal readonly MethodInfo method;
            internal readonly double time;
            internal bool done;

            internal PendingInvoke(MonoBehaviour owner, MethodInfo method, double time)
            {
                this.owner = owner;
                this.method = method;
                this.time = time;
            }
        }

        struct PendingDestroy
        {
            internal Object target;
            internal double time;
        }

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<PendingDestroy> destroyQueue = new List<PendingDestroy>();
        static readonly List<Component> deferredActivation = new List<Component>();
        static bool building;
        internal static bool inEndOfFrame;
        internal static int fixedStepCount;

        // Seconds of unscaled time that one Step() advances.
        public static float frameTime = 1f / 60f;

        // One frame: scene load, input, time, fixed steps, Start, the event system's clicks (ui) and the Start of what
        // they made, Update, Invoke,
        // coroutines, LateUpdate, OnGUI, end-of-frame coroutines, then deferred Destroys. A scene load asked for
        // during the frame takes effect at the start of the next one.
        public static void Step(Action ui = null)
        {
            SceneManager.LoadPending();
            Input.BeginFrame();
            Time.BeginFrame(frameTime);
            while (Time.fixedDeltaTime > 0f && Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-7)
            {
                Time.fixedNow += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                RunAll(l => l.FixedUpdate);
                Physics.FixedStep();
                fixedStepCount++;
                Coroutine.RunPhase(Coroutine.Wait.FixedUpdate);
                Time.inFixedStep = false;
            }
            // Start runs after this frame's fixed steps, and RunAll skips behaviours that have not
            // started. So a behaviour enabled since the last frame gets no FixedUpdate until the
            // next frame, while Unity calls Start before the first FixedUpdate.
            RunStarts();
            if (ui != null)
            {
                ui();
                RunStarts();
            }
            RunAll(l => l.Update);
            RunInvokes();
            Coroutine.RunPhase(Coroutine.Wait.NextFrame, Coroutine.Wait.Seconds, Coroutine.Wait.Other);
            Animation.SampleAll();
            RunAll(l => l.LateUpdate);
            // OnGUI runs once per frame here; Unity calls it several times a frame, once per GUI
            // event such as layout and repaint.
            RunAll(l => l.OnGUI);
            inEndOfFrame = true;
            Coroutine.RunPhase(Coroutine.Wait.EndOfFrame);
            inEndOfFrame = false;
            // Due Destroy calls take effect only after OnGUI and end-of-frame coroutines, so both
            // still see those objects. Unity finishes them after the Update loop and before
            // rendering.
            RunDestroys();
            gameObjects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            invokes.RemoveAll(i => i.done);
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                Step();
        }

        // As many frames as it takes for that much unscaled time to pass.
        public static void RunSeconds(float seconds)
        {
            Run((int)Math.Ceiling(seconds / frameTime - 1e-4));
        }

        // Destroys every object and clears all loop state, input and time (frameTime back to 1/60);
        // registered scenes stay. PlayerPrefs are not touched.
        public static void Reset()
        {
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (!go.destroyed && (object)go.transform.parentTransform == null)
                    DestroyNow(go);
            }
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingStart.Clear();
            destroyQueue.Clear();
            deferredActivation.Clear();
            building = false;
            inEndOfFrame = false;
            fixedStepCount = 0;
            frameTime = 1f / 60f;
            Time.Reset();
            Input.Reset();
            SceneManager.Reset();
            Application.Reset();
        }

        static void RunAll(Func<Messages.Lifecycle, MethodInfo> pick)
        {
            int count = behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour mb = behaviours[i];
                if (mb.destroyed || !mb.started || !mb.enabledFlag || !mb.go.inHierarchy)
                    continue;
                MethodInfo m = pick(Messages.Of(mb));
                if (m != null)
                    Messages.Call(mb, m, null);
            }
        }

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour[] batch = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.destroyed || mb.started || !mb.enabledFlag || !mb.go.inHierarchy)
                        continue;
                    mb.started = true;
                    if (Messages.Call(mb, Messages.Of(mb).Start, null) is IEnumerator routine)
                        Coroutine.Start(mb, routine, null);
                }
            }
        }

        static void RunInvokes()
        {
            int count = invokes.Count;
            for (int i = 0; i < count; i++)
            {
                PendingInvoke inv = invokes[i];
                if (inv.done)
                    continue;
                if (inv.owner.destroyed)
                    inv.done = true;
                else if (Time.now >= inv.time - 1e-9)
                {
                    inv.done = true;
                    Messages.Call(inv.owner, inv.method, null);
                }
            }
        }

        internal static void QueueDestroy(Object target, float delay)
        {
            destroyQueue.Add(new PendingDestroy { target = target, time = Time.now + delay });
        }

        static void RunDestroys()
        {
            while (true)
            {
                List<Object> due = new List<Object>();
                destroyQueue.RemoveAll(d =>
                {
                    if (d.time > Time.now + 1e-9)
                        return false;
                    due.Add(d.target);
                    return true;
                });
                if (due.Count == 0)
                    return;
                foreach (Object o in due)
                    DestroyNow(o);
            }
        }

        // Awake once, then OnEnable if enabled; only on objects active in the hierarchy.
        // While a scene builder runs these wait until it is done, as a scene's objects wake after loading.
        internal static void Activate(Component c)
        {
            if (c.destroyed || (object)c.go == null || !c.go.inHierarchy)
                return;
            if (building)
            {
                deferredActivation.Add(c);
                return;
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (!c.awoken)
            {
                c.awoken = true;
                if (mb != null)
                {
                    Messages.Call(mb, Messages.Of(mb).Awake, null);
                    if (c.destroyed || !c.go.inHierarchy)
                        return;
                }
            }
            if (c is Behaviour b && b.enabledFlag && !b.onEnableCalled)
            {
                b.onEnableCalled = true;
                if (mb != null)
                {
                    if (!mb.started)
                        pendingStart.Add(mb);
                    Messages.Call(mb, Messages.Of(mb).OnEnable, null);
                }
            }
        }

        // OnDisable if OnEnable ran; a deactivated object also loses its coroutines.
        internal static void Deactivate(Component c, bool objectDeactivated)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (c is Behaviour b && b.onEnableCalled)
            {
                b.onEnableCalled = false;
                if (mb != null)
                    Messages.Call(mb, Messages.Of(mb).OnDisable, null);
            }
            if (objectDeactivated && mb != null)
                mb.StopAllCoroutines();
        }

        internal static void DestroyNow(Object o)
        {
            if ((object)o == null || o.destroyed)
                return;
            if (o is GameObject go)
                DestroyGameObject(go);
            else if (o is Transform t)
                Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
            else if (o is Component c)
                DestroyComponent(c);
            else
                o.destroyed = true;
        }

        // OnDisable through the whole subtree, then OnDestroy on every component that woke, then gone.
        static void DestroyGameObject(GameObject root)
        {
            root.dying = true;
            root.UpdateActiveState();
            List<GameObject> tree = new List<GameObject>();
            CollectTree(root, tree);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                        Messages.Call(mb, Messages.Of(mb).OnDestroy, null);
                }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb)
                    {
                        mb.StopAllCoroutines();
                        mb.CancelInvoke();
                    }
                }
                go.destroyed = true;
            }
            Transform parent = root.transform.parentTransform;
            if ((object)parent != null)
                parent.children.Remove(root.transform);
        }

        static void CollectTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children)
                CollectTree(child.go, list);
        }

        static void DestroyComponent(Component c)
        {
            Deactivate(c, false);
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                mb.CancelInvoke();
                if (mb.awoken)
                    Messages.Call(mb, Messages.Of(mb).OnDestroy, null);
            }
            c.go.components.Remove(c);
            c.destroyed = true;
        }

        // Runs a scene builder with Awake/OnEnable held back until every object it made is set up.
        internal static void BuildScene(Action build)
        {
            building = true;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                building = false;
            }
            Component[] waiting = deferredActivation.ToArray();
            deferredActivation.Clear();
            foreach (Component c in waiting)
                Activate(c);
        }

        // Every root object, destroyed now.
        internal static void UnloadScene()
        {
            // No root is spared here; a single-mode Unity scene load keeps objects marked with
            // DontDestroyOnLoad.
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (!go.destroyed && (object)go.transform.parentTransform == null)
                    DestroyNow(go);
            }
        }

        internal static void SendApplicationQuit()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.go.inHierarchy)
                    Messages.Call(mb, Messages.Of(mb).OnApplicationQuit, null);
            }
        }
    }
}
