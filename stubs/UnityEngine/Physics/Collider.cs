// Stand-in for the engine's Collider, SphereCollider and BoxCollider: shapes placed by their transform for queries, contacts and triggers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity exposes the attached Rigidbody publicly as attachedRigidbody; here it is only the
    /// internal Body property.
    /// </summary>
    public abstract class Collider : Component
    {
        internal bool enabledFlag = true;
        bool trigger;

        internal Collider()
        {
            Physics.Register(this);
        }

        public bool enabled
        {
            get { return enabledFlag; }
            set { enabledFlag = value; }
        }

        public bool isTrigger
        {
            get { return trigger; }
            set { trigger = value; }
        }

        internal bool IsActive
        {
            get { return !destroyed && enabledFlag && (object)go != null && !go.destroyed && go.inHierarchy; }
        }

        // The nearest Rigidbody on this object or an ancestor, as the engine attaches it.
        internal Rigidbody Body
        {
            get
            {
                for (Transform t = transform; (object)t != null; t = t.parentTransform)
                {
                    Rigidbody rb = t.go.GetComponent<Rigidbody>();
                    if (rb != null)
                        return rb;
                }
                return null;
            }
        }

        // Signed distance from p to the surface (negative inside) and the outward normal there.
        internal abstract float Distance(Vector3 p, out Vector3 normal);

        // First hit along a unit direction within maxDistance; none when the ray starts inside.
        internal abstract bool RaycastShape(Vector3 origin, Vector3 direction, float maxDistance, out float distance, out Vector3 normal);

        // Spheres (xyz center, w radius) that together cover the shape, for overlap and contact tests.
        internal abstract void Spheres(List<Vector4> list);

        internal abstract void BoundingSphere(out Vector3 center, out float radius);
    }

    public class SphereCollider : Collider
    {
        /// <summary>
        /// Unity's SphereCollider has a settable center property; this stub has none, so the sphere
        /// is always centered on its transform.
        /// </summary>
        readonly Vector3 m_Center = Vector3.zero;
        float m_Radius = 0.5f;

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        void World(out Vector3 c, out float r)
        {
            c = transform.TransformPoint(m_Center);
            r = Math.Abs(m_Radius) * Shapes.MaxComponent(Shapes.Abs(transform.lossyScale));
        }

        internal override float Distance(Vector3 p, out Vector3 normal)
        {
            Vector3 c;
            float r;
            World(out c, out r);
            return Shapes.SphereDistance(p, c, r, out normal);
        }

        internal override bool RaycastShape(Vector3 origin, Vector3 direction, float maxDistance, out float distance, out Vector3 normal)
        {
            Vector3 c;
            float r;
            World(out c, out r);
            normal = Vector3.up;
            if (!Shapes.RaySphere(origin, direction, c, r, out distance) || distance > maxDistance)
                return false;
            normal = (origin + direction * distance - c).normalized;
            return true;
        }

        internal override void Spheres(List<Vector4> list)
        {
            Vector3 c;
            float r;
            World(out c, out r);
            list.Add(new Vector4(c.x, c.y, c.z, r));
        }

        internal override void BoundingSphere(out Vector3 center, out float radius)
        {
            World(out center, out radius);
        }
    }

    public class BoxCollider : Collider
    {
        /// <summary>
        /// As with the sphere, Unity's BoxCollider.center can be set, but this stub has no such
        /// property, so the box is always centered on its transform.
        /// </summary>
        readonly Vector3 m_Center = Vector3.zero;
        Vector3 m_Size = new Vector3(1f, 1f, 1f);

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        void World(out Vector3 c, out Quaternion rot, out Vector3 he)
        {
            c = transform.TransformPoint(m_Center);
            rot = transform.rotation;
            he = Shapes.Abs(Shapes.Mul(m_Size * 0.5f, transform.lossyScale));
        }

        internal override float Distance(Vector3 p, out Vector3 normal)
        {
            Vector3 c, he;
            Quaternion rot;
            World(out c, out rot, out he);
            return Shapes.BoxDistance(p, c, rot, he, out normal);
        }

        internal override bool RaycastShape(Vector3 origin, Vector3 direction, float maxDistance, out float distance, out Vector3 normal)
        {
            Vector3 c, he;
            Quaternion rot;
            World(out c, out rot, out he);
            return Shapes.RayBox(origin, direction, c, rot, he, out distance, out normal) && distance <= maxDistance;
        }

        internal override void Spheres(List<Vector4> list)
        {
            Vector3 c, he;
            Quaternion rot;
            World(out c, out rot, out he);
            Shapes.BoxSpheres(c, rot, he, list);
        }

        internal override void BoundingSphere(out Vector3 center, out float radius)
        {
            Vector3 he;
            Quaternion rot;
            World(out center, out rot, out he);
            radius = he.magnitude;
        }
    }
}
