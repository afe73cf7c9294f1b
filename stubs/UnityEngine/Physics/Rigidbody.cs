// Stand-in for the engine's Rigidbody: a body moved each fixed step by gravity, forces, drag and spin, resting on static colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        [NonSerialized] Vector3 m_Velocity;
        [NonSerialized] Vector3 m_AngularVelocity;
        float m_Mass = 1f;
        float m_Drag;
        float m_AngularDrag = 0.05f;
        bool m_IsKinematic;
        RigidbodyConstraints m_Constraints;

        // What was added since the last step: velocity changes (from forces over the step, impulses
        // and direct changes) and angular velocity changes, in world space.
        [NonSerialized] Vector3 pendingForce;
        [NonSerialized] Vector3 pendingVelocity;
        [NonSerialized] Vector3 pendingTorque;
        [NonSerialized] Vector3 pendingAngular;
        [NonSerialized] internal HashSet<Collider> contacts = new HashSet<Collider>();

        public Rigidbody()
        {
            Physics.Register(this);
        }

        public Vector3 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        // Radians per second about each world axis.
        public Vector3 angularVelocity
        {
            get { return m_AngularVelocity; }
            set { m_AngularVelocity = value; }
        }

        public float mass
        {
            get { return m_Mass; }
            set { m_Mass = Math.Max(value, 1e-7f); }
        }

        public float drag
        {
            get { return m_Drag; }
            set { m_Drag = Math.Max(value, 0f); }
        }

        public float angularDrag
        {
            get { return m_AngularDrag; }
            set { m_AngularDrag = Math.Max(value, 0f); }
        }

        public bool isKinematic
        {
            get { return m_IsKinematic; }
            set { m_IsKinematic = value; }
        }

        public RigidbodyConstraints constraints
        {
            get { return m_Constraints; }
            set { m_Constraints = value; }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    pendingForce += force / m_Mass;
                    break;
                case ForceMode.Acceleration:
                    pendingForce += force;
                    break;
                case ForceMode.Impulse:
                    pendingVelocity += force / m_Mass;
                    break;
                default:
                    pendingVelocity += force;
                    break;
            }
        }

        // A force away from the center of mass also turns the body.
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
            AddTorqueWorld(Vector3.Cross(position - WorldCenterOfMass(), force), mode);
        }

        // A torque about the body's own axes.
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            AddTorqueWorld(transform.rotation * torque, mode);
        }

        void AddTorqueWorld(Vector3 torque, ForceMode mode)
        {
            bool perMass = mode == ForceMode.Force || mode == ForceMode.Impulse;
            Vector3 change = perMass ? ApplyInverseInertia(torque) : torque;
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
                pendingTorque += change;
            else
                pendingAngular += change;
        }

        // The center of the first solid collider that belongs to this body, else the object's position.
        internal Vector3 WorldCenterOfMass()
        {
            Collider c = MainCollider();
            if (c == null)
                return transform.position;
            Vector3 center;
            float r;
            c.BoundingSphere(out center, out r);
            return center;
        }

        Collider MainCollider()
        {
            foreach (Collider c in Colliders())
            {
                if (!c.isTrigger)
                    return c;
            }
            return null;
        }

        // The active colliders on this object and below that belong to this body (not to a body further down).
        internal List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in go.GetComponentsInChildren<Collider>())
            {
                if (c.IsActive && ReferenceEquals(c.Body, this))
                    list.Add(c);
            }
            return list;
        }

        // Inertia of a solid box of the main collider's size (a sphere of radius 0.5 without one), in the body's axes.
        Vector3 ApplyInverseInertia(Vector3 torque)
        {
            Vector3 ext = new Vector3(1f, 1f, 1f);
            Collider c = MainCollider();
            // Here the inertia is estimated from only the first solid collider, as a box or a
            // scaled sphere. Unity instead derives the body's inertia tensor from its colliders
            // and also lets it be set through inertiaTensor, which this stub does not have.
            if (c is BoxCollider box)
                ext = Shapes.Abs(Shapes.Mul(box.size, transform.lossyScale));
            else if (c != null)
            {
                Vector3 center;
                float r;
                c.BoundingSphere(out center, out r);
                ext = new Vector3(r, r, r) * 1.2f;
            }
            float k = m_Mass / 12f;
            Vector3 inertia = new Vector3(
                Math.Max(k * (ext.y * ext.y + ext.z * ext.z), 1e-4f),
                Math.Max(k * (ext.x * ext.x + ext.z * ext.z), 1e-4f),
                Math.Max(k * (ext.x * ext.x + ext.y * ext.y), 1e-4f));
            Quaternion rot = transform.rotation;
            Vector3 local = Shapes.Inverse(rot) * torque;
            return rot * new Vector3(local.x / inertia.x, local.y / inertia.y, local.z / inertia.z);
        }

        // One fixed step: velocities from what was added, gravity and drag, then the transform moves.
        internal void Integrate(float dt)
        {
            Vector3 force = pendingForce;
            Vector3 impulse = pendingVelocity;
            Vector3 torque = pendingTorque;
            Vector3 spin = pendingAngular;
            pendingForce = pendingVelocity = pendingTorque = pendingAngular = Vector3.zero;
            if (m_IsKinematic)
                return;
            // Gravity is added to every body that is not kinematic, because this stub has no
            // useGravity switch; Unity's Rigidbody has one and lets it be turned off.
            force += Physics.gravity;
            m_Velocity += force * dt + impulse;
            m_Velocity *= Mathf.Clamp01(1f - m_Drag * dt);
            m_AngularVelocity += torque * dt + spin;
            m_AngularVelocity *= Mathf.Clamp01(1f - m_AngularDrag * dt);
            ApplyConstraints();

            Transform t = transform;
            Vector3 com = WorldCenterOfMass();
            Vector3 offset = t.position - com;
            com += m_Velocity * dt;
            float angle = m_AngularVelocity.magnitude * dt;
            if (angle > 1e-9f)
            {
                Quaternion q = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, m_AngularVelocity);
                t.rotation = q * t.rotation;
                offset = q * offset;
            }
            t.position = com + offset;
        }

        internal void ApplyConstraints()
        {
            RigidbodyConstraints c = m_Constraints;
            if ((c & RigidbodyConstraints.FreezePositionX) != 0) m_Velocity.x = 0f;
            if ((c & RigidbodyConstraints.FreezePositionY) != 0) m_Velocity.y = 0f;
            if ((c & RigidbodyConstraints.FreezePositionZ) != 0) m_Velocity.z = 0f;
            if ((c & RigidbodyConstraints.FreezeRotationX) != 0) m_AngularVelocity.x = 0f;
            if ((c & RigidbodyConstraints.FreezeRotationY) != 0) m_AngularVelocity.y = 0f;
            if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) m_AngularVelocity.z = 0f;
        }

        // Moves the body out of a collider along the contact normal.
        internal void Push(Vector3 normal, float depth)
        {
            Vector3 push = normal * depth;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionX) != 0) push.x = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionY) != 0) push.y = 0f;
            if ((m_Constraints & RigidbodyConstraints.FreezePositionZ) != 0) push.z = 0f;
            transform.position = transform.position + push;
        }

        // Stops the motion into a collider at a contact point (turning the body about its center of mass);
        // sliding along it slows by friction.
        internal void Impulse(Vector3 normal, Vector3 point)
        {
            Vector3 r = point - WorldCenterOfMass();
            float vn = Vector3.Dot(m_Velocity + Vector3.Cross(m_AngularVelocity, r), normal);
            if (vn >= 0f)
                return;
            Vector3 turn = ApplyInverseInertia(Vector3.Cross(r, normal));
            float j = -vn / (1f / m_Mass + Vector3.Dot(Vector3.Cross(turn, r), normal));
            m_Velocity += normal * (j / m_Mass);
            m_AngularVelocity += turn * j;
            float along = Vector3.Dot(m_Velocity, normal);
            Vector3 tangent = m_Velocity - normal * along;
            float tm = tangent.magnitude;
            // Sliding slows by a fixed friction factor of 0.6 times the contact impulse, the
            // velocity into the surface is stopped with no bounce, and the spin loses five percent
            // at each contact. Unity instead takes friction and bounciness from the colliders'
            // physic materials.
            float slow = 0.6f * j / m_Mass;
            tangent = tm > slow ? tangent * ((tm - slow) / tm) : Vector3.zero;
            m_Velocity = tangent + normal * along;
            m_AngularVelocity *= 0.95f;
            ApplyConstraints();
        }
    }
}
