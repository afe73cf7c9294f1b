// Stand-in for the engine's Physics: ray and sphere queries against the scene's active colliders, and the fixed-step
// simulation of rigidbodies, their contacts (OnCollisionEnter) and triggers (OnTriggerEnter/Stay/Exit).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = -1;

        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static HashSet<(Collider, Collider)> triggerPairs = new HashSet<(Collider, Collider)>();

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        internal static void Register(Collider c)
        {
            colliders.Add(c);
        }

        internal static void Register(Rigidbody b)
        {
            bodies.Add(b);
        }

        // Every registered collider, active or not; for loops that send no messages (so nothing is added meanwhile).
        internal static List<Collider> All
        {
            get { return colliders; }
        }

        internal static List<Collider> ActiveColliders()
        {
            List<Collider> list = new List<Collider>(colliders.Count);
            foreach (Collider c in colliders)
            {
                if (c.IsActive)
                    list.Add(c);
            }
            return list;
        }

        static bool InMask(Collider c, int layerMask)
        {
            return (layerMask & (1 << (c.gameObject.layer & 31))) != 0;
        }

        // Triggers are hit, as the engine's queries do by default; a ray starting inside a collider does not hit that collider.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            // Unity's Raycast also takes a QueryTriggerInteraction argument and has overloads
            // without hitInfo; this stub offers neither, so triggers are always hit unless their
            // layer is masked out.
            return Cast(origin, direction, maxDistance, layerMask, null, out hitInfo);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Cast(ray.origin, ray.direction, maxDistance, layerMask, null, out hitInfo);
        }

        // The nearest hit, leaving out the colliders of ignoreRoot's subtree, and triggers when a character sweeps
        // (ignoreRoot set).
        internal static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, Transform ignoreRoot, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float len = direction.magnitude;
            if (len < 1e-9f || maxDistance < 0f)
                return false;
            Vector3 dir = direction / len;
            float best = maxDistance;
            Collider found = null;
            Vector3 foundNormal = Vector3.up;
            foreach (Collider c in colliders)
            {
                if (!c.IsActive || !InMask(c, layerMask))
                    continue;
                if ((object)ignoreRoot != null && (c.isTrigger || c.transform.IsChildOf(ignoreRoot)))
                    continue;
                Vector3 bc;
                float br;
                c.BoundingSphere(out bc, out br);
                float along = Mathf.Clamp(Vector3.Dot(bc - origin, dir), 0f, best);
                if ((origin + dir * along - bc).sqrMagnitude > br * br)
                    continue;
                float t;
                Vector3 n;
                if (c.RaycastShape(origin, dir, best, out t, out n) && t <= best)
                {
                    best = t;
                    found = c;
                    foundNormal = n;
                }
            }
            if ((object)found == null)
                return false;
            hit.point = origin + dir * best;
            hit.normal = foundNormal;
            hit.distance = best;
            hit.m_Collider = found;
            return true;
        }

        // The colliders, triggers too, touching or inside the sphere.
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            // Unity's OverlapSphere also accepts a QueryTriggerInteraction to leave out triggers;
            // here triggers are always included.
            List<Collider> found = new List<Collider>();
            foreach (Collider c in colliders)
            {
                if (!c.IsActive || !InMask(c, layerMask))
                    continue;
                Vector3 n;
                if (c.Distance(position, out n) <= radius)
                    found.Add(c);
            }
            return found.ToArray();
        }

        // Run by the frame loop after the FixedUpdate calls of each fixed step.
        internal static void FixedStep()
        {
            float dt = Time.fixedDeltaTime;
            colliders.RemoveAll(c => c.destroyed);
            bodies.RemoveAll(b => b.destroyed);
            foreach (Rigidbody b in bodies.ToArray())
            {
                if (b.destroyed || !b.gameObject.activeInHierarchy)
                    continue;
                b.Integrate(dt);
                Contacts(b);
            }
            Triggers();
        }

        // A moving body against static colliders, kinematic bodies and controllers: pushed out, and
        // OnCollisionEnter to both sides for each collider newly touched.
        static void Contacts(Rigidbody b)
        {
            List<Collider> own = b.isKinematic ? new List<Collider>() : b.Colliders();
            own.RemoveAll(c => c.isTrigger);
            HashSet<Collider> touching = new HashSet<Collider>();
            if (own.Count > 0)
            {
                List<Vector4> spheres = new List<Vector4>();
                // Overlaps are resolved by at most three push-out passes per step rather than by
                // Unity's physics solver, so a deep overlap can remain after one step.
                for (int iteration = 0; iteration < 3; iteration++)
                {
                    spheres.Clear();
                    foreach (Collider c in own)
                        c.Spheres(spheres);
                    bool any = false;
                    foreach (Collider other in ActiveColliders())
                    {
                        if (other.isTrigger || !CanTouch(b, other) || !NearAny(own, other))
                            continue;
                        float deepest = 0f;
                        Vector3 deepestNormal = Vector3.up;
                        foreach (Vector4 s in spheres)
                        {
                            Vector3 n;
                            Vector3 center = new Vector3(s.x, s.y, s.z);
                            float depth = s.w - other.Distance(center, out n);
                            if (depth <= 1e-5f)
                                continue;
                            b.Impulse(n, center - n * s.w);
                            if (depth > deepest)
                            {
                                deepest = depth;
                                deepestNormal = n;
                            }
                        }
                        if (deepest > 0f)
                        {
                            b.Push(deepestNormal, deepest);
                            touching.Add(other);
                            any = true;
                        }
                    }
                    if (!any)
                        break;
                }
            }
            HashSet<Collider> before = b.contacts;
            b.contacts = touching;
            if (own.Count == 0)
                return;
            // Only OnCollisionEnter is sent here; Unity also sends OnCollisionStay while contact
            // lasts and OnCollisionExit when it ends.
            foreach (Collider other in touching)
            {
                if (before.Contains(other))
                    continue;
                Send(own[0], "OnCollisionEnter", new Collision { m_Collider = other });
                if (other.IsActive && own[0].IsActive)
                    Send(other, "OnCollisionEnter", new Collision { m_Collider = own[0] });
            }
        }

        static bool CanTouch(Rigidbody b, Collider other)
        {
            Rigidbody ob = other.Body;
            if (ReferenceEquals(ob, b) || (ob != null && !ob.isKinematic))
                return false;
            return !(other is CharacterController cc && !cc.detectCollisions);
        }

        static bool NearAny(List<Collider> own, Collider other)
        {
            Vector3 oc;
            float or;
            other.BoundingSphere(out oc, out or);
            foreach (Collider c in own)
            {
                Vector3 cc;
                float cr;
                c.BoundingSphere(out cc, out cr);
                if ((cc - oc).sqrMagnitude <= (cr + or) * (cr + or))
                    return true;
            }
            return false;
        }

        // Each trigger against the colliders it overlaps, when one side moves (a Rigidbody or a controller).
        static void Triggers()
        {
            List<Collider> all = ActiveColliders();
            if (triggerPairs.Count == 0 && !all.Exists(c => c.isTrigger))
                return;
            Dictionary<Collider, Rigidbody> bodyOf = new Dictionary<Collider, Rigidbody>();
            Dictionary<Collider, Vector4> bounds = new Dictionary<Collider, Vector4>();
            foreach (Collider c in all)
            {
                bodyOf[c] = c.Body;
                Vector3 bc;
                float br;
                c.BoundingSphere(out bc, out br);
                bounds[c] = new Vector4(bc.x, bc.y, bc.z, br);
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in all)
            {
                if (!trigger.isTrigger)
                    continue;
                Rigidbody tb = bodyOf[trigger];
                bool triggerMoves = tb != null || trigger is CharacterController;
                foreach (Collider other in all)
                {
                    if (ReferenceEquals(other, trigger) || ReferenceEquals(other.gameObject, trigger.gameObject))
                        continue;
                    Rigidbody ob = bodyOf[other];
                    if (!triggerMoves && ob == null && !(other is CharacterController))
                        continue;
                    if (tb != null && ReferenceEquals(tb, ob))
                        continue;
                    Vector4 tb4 = bounds[trigger];
                    Vector4 ob4 = bounds[other];
                    Vector3 gap = new Vector3(tb4.x - ob4.x, tb4.y - ob4.y, tb4.z - ob4.z);
                    if (gap.sqrMagnitude > (tb4.w + ob4.w) * (tb4.w + ob4.w))
                        continue;
                    (Collider, Collider) key = Key(trigger, other);
                    if (!now.Contains(key) && Overlaps(trigger, other))
                        now.Add(key);
                }
            }
            HashSet<(Collider, Collider)> before = triggerPairs;
            triggerPairs = now;
            // Colliders that were disabled, deactivated or destroyed while inside get no exit, as in the engine.
            foreach ((Collider, Collider) pair in before)
            {
                if (!now.Contains(pair) && pair.Item1.IsActive && pair.Item2.IsActive)
                    SendPair(pair, "OnTriggerExit");
            }
            foreach ((Collider, Collider) pair in now)
            {
                if (pair.Item1.IsActive && pair.Item2.IsActive)
                    SendPair(pair, before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
        }

        static (Collider, Collider) Key(Collider a, Collider b)
        {
            return a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
        }

        static void SendPair((Collider, Collider) pair, string message)
        {
            Send(pair.Item1, message, pair.Item2);
            if (pair.Item1.IsActive && pair.Item2.IsActive)
                Send(pair.Item2, message, pair.Item1);
        }

        // To the collider's object, and to its Rigidbody's object when that is another one.
        static void Send(Collider to, string message, object value)
        {
            GameObject go = to.gameObject;
            Rigidbody body = to.Body;
            go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
            if (body != null && !ReferenceEquals(body.gameObject, go))
                body.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }

        static bool Overlaps(Collider a, Collider b)
        {
            return SpheresInside(a, b) || SpheresInside(b, a);
        }

        static bool SpheresInside(Collider of, Collider shape)
        {
            List<Vector4> spheres = new List<Vector4>();
            of.Spheres(spheres);
            foreach (Vector4 s in spheres)
            {
                Vector3 n;
                if (shape.Distance(new Vector3(s.x, s.y, s.z), out n) < s.w)
                    return true;
            }
            return false;
        }
    }
}
