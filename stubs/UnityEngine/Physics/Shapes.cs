// Stand-in for the engine's collision geometry (not an engine API): distances and ray hits for spheres, capsules and boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Shapes
    {
        internal static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            if (n <= 0f)
                return Quaternion.identity;
            return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
        }

        internal static Vector3 Abs(Vector3 v)
        {
            return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
        }

        internal static Vector3 Mul(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        internal static float MaxComponent(Vector3 v)
        {
            return Math.Max(v.x, Math.Max(v.y, v.z));
        }

        internal static Vector3 Horizontal(Vector3 v)
        {
            return new Vector3(v.x, 0f, v.z);
        }

        internal static Vector3 ClosestOnSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float len2 = ab.sqrMagnitude;
            if (len2 < 1e-12f)
                return a;
            float t = Mathf.Clamp01(Vector3.Dot(p - a, ab) / len2);
            return a + ab * t;
        }

        // Signed distance from p to a sphere's surface (negative inside), with the outward normal there.
        internal static float SphereDistance(Vector3 p, Vector3 c, float r, out Vector3 normal)
        {
            Vector3 d = p - c;
            float m = d.magnitude;
            normal = m > 1e-6f ? d / m : Vector3.up;
            return m - r;
        }

        internal static float CapsuleDistance(Vector3 p, Vector3 a, Vector3 b, float r, out Vector3 normal)
        {
            return SphereDistance(p, ClosestOnSegment(p, a, b), r, out normal);
        }

        // A box given by its center, rotation and half extents (already scaled).
        internal static float BoxDistance(Vector3 p, Vector3 c, Quaternion rot, Vector3 he, out Vector3 normal)
        {
            Vector3 l = Inverse(rot) * (p - c);
            Vector3 q = Abs(l) - he;
            if (q.x > 0f || q.y > 0f || q.z > 0f)
            {
                Vector3 clamped = new Vector3(Mathf.Clamp(l.x, -he.x, he.x), Mathf.Clamp(l.y, -he.y, he.y), Mathf.Clamp(l.z, -he.z, he.z));
                Vector3 d = l - clamped;
                float m = d.magnitude;
                normal = rot * (d / m);
                return m;
            }
            Vector3 n;
            float depth;
            if (q.x >= q.y && q.x >= q.z)
            {
                n = new Vector3(l.x >= 0f ? 1f : -1f, 0f, 0f);
                depth = q.x;
            }
            else if (q.y >= q.z)
            {
                n = new Vector3(0f, l.y >= 0f ? 1f : -1f, 0f);
                depth = q.y;
            }
            else
            {
                n = new Vector3(0f, 0f, l.z >= 0f ? 1f : -1f);
                depth = q.z;
            }
            normal = rot * n;
            return depth;
        }

        // Ray (unit direction) against a sphere from outside; false when the origin is inside.
        internal static bool RaySphere(Vector3 o, Vector3 d, Vector3 c, float r, out float t)
        {
            t = 0f;
            Vector3 m = o - c;
            float cc = Vector3.Dot(m, m) - r * r;
            if (cc <= 0f)
                return false;
            float b = Vector3.Dot(m, d);
            if (b > 0f)
                return false;
            float disc = b * b - cc;
            if (disc < 0f)
                return false;
            t = -b - (float)Math.Sqrt(disc);
            return t >= 0f;
        }

        internal static bool RayCapsule(Vector3 o, Vector3 d, Vector3 a, Vector3 b, float r, out float t, out Vector3 normal)
        {
            t = 0f;
            normal = Vector3.up;
            Vector3 dummy;
            if (CapsuleDistance(o, a, b, r, out dummy) <= 0f)
                return false;
            float best = float.PositiveInfinity;
            float ts;
            if (RaySphere(o, d, a, r, out ts) && ts < best)
                best = ts;
            if (RaySphere(o, d, b, r, out ts) && ts < best)
                best = ts;
            Vector3 axis = b - a;
            float len = axis.magnitude;
            if (len > 1e-6f)
            {
                Vector3 u = axis / len;
                Vector3 op = o - a;
                Vector3 dp = d - u * Vector3.Dot(d, u);
                Vector3 mp = op - u * Vector3.Dot(op, u);
                float qa = Vector3.Dot(dp, dp);
                float qb = 2f * Vector3.Dot(dp, mp);
                float qc = Vector3.Dot(mp, mp) - r * r;
                float disc = qb * qb - 4f * qa * qc;
                if (qa > 1e-12f && disc >= 0f)
                {
                    float tc = (-qb - (float)Math.Sqrt(disc)) / (2f * qa);
                    if (tc >= 0f && tc < best)
                    {
                        float along = Vector3.Dot(o + d * tc - a, u);
                        if (along >= 0f && along <= len)
                            best = tc;
                    }
                }
            }
            if (float.IsPositiveInfinity(best))
                return false;
            t = best;
            Vector3 p = o + d * t;
            normal = (p - ClosestOnSegment(p, a, b)).normalized;
            return true;
        }

        internal static bool RayBox(Vector3 o, Vector3 d, Vector3 c, Quaternion rot, Vector3 he, out float t, out Vector3 normal)
        {
            t = 0f;
            normal = Vector3.up;
            Quaternion inv = Inverse(rot);
            Vector3 lo = inv * (o - c);
            Vector3 ld = inv * d;
            if (Math.Abs(lo.x) <= he.x && Math.Abs(lo.y) <= he.y && Math.Abs(lo.z) <= he.z)
                return false;
            float tMin = 0f;
            float tMax = float.PositiveInfinity;
            int axis = -1;
            float sign = 1f;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? lo.x : i == 1 ? lo.y : lo.z;
                float di = i == 0 ? ld.x : i == 1 ? ld.y : ld.z;
                float hi = i == 0 ? he.x : i == 1 ? he.y : he.z;
                if (Math.Abs(di) < 1e-9f)
                {
                    if (oi < -hi || oi > hi)
                        return false;
                    continue;
                }
                float t1 = (-hi - oi) / di;
                float t2 = (hi - oi) / di;
                float s = -1f;
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                    s = 1f;
                }
                if (t1 > tMin)
                {
                    tMin = t1;
                    axis = i;
                    sign = s;
                }
                tMax = Math.Min(tMax, t2);
                if (tMin > tMax)
                    return false;
            }
            if (axis < 0)
                return false;
            t = tMin;
            Vector3 ln = axis == 0 ? new Vector3(sign, 0f, 0f) : axis == 1 ? new Vector3(0f, sign, 0f) : new Vector3(0f, 0f, sign);
            normal = rot * ln;
            return true;
        }

        // Spheres along a segment, no further apart than the radius (at least the two ends).
        internal static void SegmentSpheres(Vector3 a, Vector3 b, float r, List<Vector4> list)
        {
            float len = (b - a).magnitude;
            int n = Math.Min(16, Math.Max(1, (int)Math.Ceiling(len / Math.Max(r, 0.05f))));
            for (int i = 0; i <= n; i++)
            {
                Vector3 p = a + (b - a) * (i / (float)n);
                list.Add(new Vector4(p.x, p.y, p.z, r));
            }
        }

        // A box as its inner sphere plus points at the corners, edge middles and face centers.
        internal static void BoxSpheres(Vector3 c, Quaternion rot, Vector3 he, List<Vector4> list)
        {
            list.Add(new Vector4(c.x, c.y, c.z, Math.Min(he.x, Math.Min(he.y, he.z))));
            for (int x = -1; x <= 1; x++)
            {
                for (int y = -1; y <= 1; y++)
                {
                    for (int z = -1; z <= 1; z++)
                    {
                        if (x == 0 && y == 0 && z == 0)
                            continue;
                        Vector3 p = c + rot * new Vector3(x * he.x, y * he.y, z * he.z);
                        list.Add(new Vector4(p.x, p.y, p.z, 0f));
                    }
                }
            }
        }
    }
}
