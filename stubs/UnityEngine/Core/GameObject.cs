// Stand-in for the engine's GameObject: a named node holding components, activation state, tags and lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a components list that starts with the Transform and registers every new object in
    /// EngineLoop.gameObjects. activeInHierarchy is worked out from the object's own flag, the
    /// dying flag and the parent's state. SetActive and reparenting call UpdateActiveState, which
    /// collects the whole changed subtree before any component is activated or deactivated through
    /// EngineLoop. The lookups and Find walk the components list or the children lists in order.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool inHierarchy;
        internal bool dying;
        Transform transformComponent;

        /// <summary>
        /// Any string is accepted as a tag here, while Unity reports an error when the tag is not
        /// defined in its tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is accepted here, while Unity logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, typeof(Transform), false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
                AddComponent(t);
        }

        // A dormant object: not active in the hierarchy until UpdateActiveState runs (used by Instantiate).
        internal GameObject(string name, Type transformType, bool dormant)
        {
            this.name = name;
            inHierarchy = !dormant;
            Transform t = (Transform)Activator.CreateInstance(transformType, true);
            t.go = this;
            transformComponent = t;
            components.Add(t);
            EngineLoop.gameObjects.Add(this);
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get { return inHierarchy; }
        }

        public void SetActive(bool value)
        {
            // A destroyed object is ignored silently here, where Unity throws a
            // MissingReferenceException.
            if (destroyed || activeFlag == value)
                return;
            activeFlag = value;
            UpdateActiveState();
        }

        public bool CompareTag(string tag)
        {
            // A plain string comparison, so an undefined tag just gives false, where Unity reports
            // the tag as not defined.
            return this.tag == tag;
        }

        // Recomputes active-in-hierarchy for this subtree: flags first, then Awake/OnEnable or OnDisable.
        internal void UpdateActiveState()
        {
            List<GameObject> changed = new List<GameObject>();
            CollectActiveChanges(changed);
            foreach (GameObject go in changed)
            {
                Component[] comps = go.components.ToArray();
                foreach (Component c in comps)
                {
                    if (go.inHierarchy)
                        EngineLoop.Activate(c);
                    else
                        EngineLoop.Deactivate(c, true);
                }
            }
        }

        void CollectActiveChanges(List<GameObject> changed)
        {
            Transform p = transformComponent.parentTransform;
            bool now = activeFlag && !dying && ((object)p == null || p.go.inHierarchy);
            if (now == inHierarchy)
                return;
            inHierarchy = now;
            changed.Add(this);
            foreach (Transform child in transformComponent.children)
                child.go.CollectActiveChanges(changed);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: " + componentType + " is not a component type that can be added.");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
                return ReplaceTransform(componentType);
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (needed != null && !needed.IsAbstract && GetComponent(needed) == null)
                        AddComponent(needed);
                }
            }
            Component c = CreateComponent(componentType);
            EngineLoop.Activate(c);
            return c;
        }

        internal Component CreateComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
                EngineLoop.behaviours.Add(mb);
            return c;
        }

        // A derived Transform (such as a RectTransform) takes the place of the plain one, keeping pose and links.
        Transform ReplaceTransform(Type transformType)
        {
            Transform old = transformComponent;
            if (transformType.IsInstanceOfType(old))
                return old;
            Transform t = (Transform)Activator.CreateInstance(transformType, true);
            t.go = this;
            t.TakeOver(old);
            transformComponent = t;
            components[0] = t;
            old.destroyed = true;
            return t;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                    return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                if (c.GetType().Name == type || c.GetType().FullName == type)
                    return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                    found.Add(t);
            }
            return found.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                    found.Add(c);
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        // Depth first: this object's components, then each child's subtree in order.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !inHierarchy)
                return;
            foreach (Component c in components)
            {
                if (c is T t)
                    found.Add(t);
            }
            foreach (Transform child in transformComponent.children)
                child.go.CollectInChildren(found, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transformComponent; (object)t != null; t = t.parentTransform)
            {
                if (!t.go.inHierarchy)
                    continue;
                T found = t.go.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            Messages.Send(this, methodName, null, SendMessageOptions.RequireReceiver, Messages.Scope.Self);
        }

        public void SendMessage(string methodName, object value)
        {
            Messages.Send(this, methodName, value, SendMessageOptions.RequireReceiver, Messages.Scope.Self);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Messages.Send(this, methodName, null, options, Messages.Scope.Self);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Messages.Send(this, methodName, value, options, Messages.Scope.Self);
        }

        public void SendMessageUpwards(string methodName)
        {
            Messages.Send(this, methodName, null, SendMessageOptions.RequireReceiver, Messages.Scope.Upwards);
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            Messages.Send(this, methodName, value, SendMessageOptions.RequireReceiver, Messages.Scope.Upwards);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            Messages.Send(this, methodName, null, options, Messages.Scope.Upwards);
        }

        public void BroadcastMessage(string methodName)
        {
            Messages.Send(this, methodName, null, SendMessageOptions.RequireReceiver, Messages.Scope.Broadcast);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            Messages.Send(this, methodName, null, options, Messages.Scope.Broadcast);
        }

        // By name, or by path "a/b" ("/a/b" starts at a root object); active objects only.
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool fromRoot = name.StartsWith("/");
            int first = fromRoot ? 1 : 0;
            string rest = string.Join("/", parts, first + 1, parts.Length - first - 1);
            foreach (GameObject go in EngineLoop.gameObjects)
            {
                if (go.destroyed || !go.inHierarchy || go.name != parts[first])
                    continue;
                if (fromRoot && (object)go.transformComponent.parentTransform != null)
                    continue;
                if (rest.Length == 0)
                    return go;
                Transform t = go.transformComponent.Find(rest);
                if ((object)t != null && t.go.inHierarchy)
                    return t.go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in EngineLoop.gameObjects)
            {
                if (!go.destroyed && go.inHierarchy && go.tag == tag)
                    found.Add(go);
            }
            return found.ToArray();
        }
    }
}
