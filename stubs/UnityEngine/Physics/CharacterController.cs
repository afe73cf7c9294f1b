// Stand-in for the engine's CharacterController: an upright capsule moved by Move, kept out of walls and on the ground below it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public class CharacterController : Collider
    {
        // How close above the ground the capsule's foot counts as standing on it.
        const float GroundSkin = 0.05f;

        // The engine's default capsule: 2 m tall, 0.5 m round, centred on the object.
        readonly Vector3 m_Center = Vector3.zero;
        readonly float m_Height = 2f;
        readonly float m_Radius = 0.5f;
        float m_SlopeLimit = 45f;
        float m_StepOffset = 0.3f;
        bool m_DetectCollisions = true;

        // The collider stood on after the last Move (read by the character motor for moving platforms).
        [NonSerialized] internal Collider groundCollider;

        // Degrees: ground steeper than this cannot be walked up.
        public float slopeLimit
        {
            get { return m_SlopeLimit; }
            set { m_SlopeLimit = Mathf.Clamp(value, 0f, 180f); }
        }

        // Obstacles up to this high are stepped onto.
        public float stepOffset
        {
            get { return m_StepOffset; }
            set { m_StepOffset = Math.Max(value, 0f); }
        }

        // Off: other bodies and controllers pass through this one (its own moves still collide).
        public bool detectCollisions
        {
            get { return m_DetectCollisions; }
            set { m_DetectCollisions = value; }
        }

        // The capsule at a given object position: the centers of its end spheres and its radius.
        void Capsule(Vector3 position, out Vector3 bottom, out Vector3 top, out float r)
        {
            Vector3 s = Shapes.Abs(transform.lossyScale);
            r = m_Radius * Math.Max(s.x, s.z);
            float half = Math.Max(0f, m_Height * s.y * 0.5f - r);
            Vector3 c = position + Shapes.Mul(m_Center, s);
            bottom = c - Vector3.up * half;
            top = c + Vector3.up * half;
        }

        internal override float Distance(Vector3 p, out Vector3 normal)
        {
            Vector3 a, b;
            float r;
            Capsule(transform.position, out a, out b, out r);
            return Shapes.CapsuleDistance(p, a, b, r, out normal);
        }

        internal override bool RaycastShape(Vector3 origin, Vector3 direction, float maxDistance, out float distance, out Vector3 normal)
        {
            Vector3 a, b;
            float r;
            Capsule(transform.position, out a, out b, out r);
            return Shapes.RayCapsule(origin, direction, a, b, r, out distance, out normal) && distance <= maxDistance;
        }

        internal override void Spheres(List<Vector4> list)
        {
            Vector3 a, b;
            float r;
            Capsule(transform.position, out a, out b, out r);
            Shapes.SegmentSpheres(a, b, r, list);
        }

        internal override void BoundingSphere(out Vector3 center, out float radius)
        {
            Vector3 a, b;
            float r;
            Capsule(transform.position, out a, out b, out r);
            center = (a + b) * 0.5f;
            radius = (b - a).magnitude * 0.5f + r;
        }

        // Moves by motion: sideways out of solid colliders above the step height, not up slopes steeper than
        // slopeLimit, not through a ceiling, and never below the ground under the capsule.
        public CollisionFlags Move(Vector3 motion)
        {
            if (!IsActive)
                return CollisionFlags.None;
            Transform t = transform;
            Vector3 start = t.position;
            CollisionFlags flags = CollisionFlags.None;
            Vector3 a, b;
            float r;
            Capsule(start, out a, out b, out r);
            float footOffset = a.y - r - start.y;
            float topOffset = b.y - start.y;
            float stepHeight = Math.Min(m_StepOffset, b.y - a.y + 2f * r);

            Vector3 pos = start + Shapes.Horizontal(motion);
            if (Shapes.Horizontal(motion).sqrMagnitude > 0f)
            {
                float groundBefore, groundAfter;
                Vector3 normalAfter;
                Collider unused;
                bool hadGround = FindGround(start, footOffset, topOffset, out groundBefore, out normalAfter, out unused);
                if (FindGround(pos, footOffset, topOffset, out groundAfter, out normalAfter, out unused)
                    && groundAfter > start.y + footOffset + 1e-4f
                    && (!hadGround || groundAfter > groundBefore + 1e-4f)
                    && Vector3.Angle(normalAfter, Vector3.up) > m_SlopeLimit + 0.01f)
                {
                    pos = start;
                    flags |= CollisionFlags.Sides;
                }
                else if (PushOutOfWalls(ref pos, footOffset + stepHeight + r, topOffset, r))
                {
                    flags |= CollisionFlags.Sides;
                }
            }

            float dy = motion.y;
            if (dy > 0f)
            {
                RaycastHit up;
                Vector3 headFrom = pos + Vector3.up * topOffset;
                if (Physics.Cast(headFrom, Vector3.up, dy + r, -1, t, out up))
                {
                    dy = Math.Max(0f, up.distance - r);
                    flags |= CollisionFlags.Above;
                }
            }
            pos.y += dy;

            float groundY;
            Vector3 groundNormal;
            Collider ground;
            groundCollider = null;
            if (FindGround(pos, footOffset, topOffset, out groundY, out groundNormal, out ground))
            {
                float foot = pos.y + footOffset;
                if (foot < groundY)
                {
                    pos.y += groundY - foot;
                    flags |= CollisionFlags.Below;
                    groundCollider = ground;
                }
                else if (foot - groundY <= GroundSkin && motion.y <= 0f)
                {
                    flags |= CollisionFlags.Below;
                    groundCollider = ground;
                }
            }

            t.position = pos;
            return flags;
        }

        // The highest ground under the capsule: a ray down from its upper sphere, and any terrain at that spot
        // even if the capsule has sunk into it.
        bool FindGround(Vector3 pos, float footOffset, float topOffset, out float groundY, out Vector3 normal, out Collider ground)
        {
            groundY = float.NegativeInfinity;
            normal = Vector3.up;
            ground = null;
            RaycastHit hit;
            Vector3 from = pos + Vector3.up * topOffset;
            if (Physics.Cast(from, -Vector3.up, topOffset - footOffset + 1f, -1, transform, out hit))
            {
                groundY = hit.point.y;
                normal = hit.normal;
                ground = hit.collider;
            }
            foreach (Collider c in Physics.All)
            {
                TerrainCollider terrain = c as TerrainCollider;
                float h;
                if (terrain == null || terrain.isTrigger || !terrain.IsActive || !terrain.HeightAt(pos.x, pos.z, out h) || h <= groundY)
                    continue;
                if (h > pos.y + topOffset && (object)ground != null)
                    continue;
                groundY = h;
                normal = terrain.NormalAt(pos.x, pos.z);
                ground = terrain;
            }
            return (object)ground != null;
        }

        // Spheres along the capsule from low (above the step height) to high, pushed sideways out of solid colliders.
        bool PushOutOfWalls(ref Vector3 pos, float lowOffset, float highOffset, float r)
        {
            bool pushed = false;
            List<Vector4> spheres = new List<Vector4>();
            for (int iteration = 0; iteration < 3; iteration++)
            {
                bool any = false;
                Vector3 from = pos;
                Vector3 low = pos + Vector3.up * lowOffset;
                Vector3 high = pos + Vector3.up * Math.Max(highOffset, lowOffset);
                Vector3 mid = (low + high) * 0.5f;
                float reach = (high - low).magnitude * 0.5f + r;
                spheres.Clear();
                Shapes.SegmentSpheres(low, high, r, spheres);
                foreach (Collider c in Physics.All)
                {
                    if (c.isTrigger || c is TerrainCollider || !c.IsActive || c.transform.IsChildOf(transform))
                        continue;
                    if (c is CharacterController cc && !cc.m_DetectCollisions)
                        continue;
                    Vector3 bc;
                    float br;
                    c.BoundingSphere(out bc, out br);
                    if ((bc - mid).sqrMagnitude > (br + reach) * (br + reach))
                        continue;
                    // Out by the deepest sphere's push alone: the spheres overlap, so adding up theirs overshoots.
                    Vector3 deepest = Vector3.zero;
                    foreach (Vector4 s in spheres)
                    {
                        Vector3 sc = new Vector3(s.x, s.y, s.z) + (pos - from);
                        Vector3 n;
                        float d = c.Distance(sc, out n);
                        Vector3 push = Shapes.Horizontal(n);
                        if (d >= r || push.sqrMagnitude < 1e-6f)
                            continue;
                        push = push.normalized * (r - d);
                        if (push.sqrMagnitude > deepest.sqrMagnitude)
                            deepest = push;
                    }
                    if (deepest != Vector3.zero)
                    {
                        pos += deepest;
                        pushed = true;
                        any = true;
                    }
                }
                if (!any)
                    break;
            }
            return pushed;
        }
    }
}
