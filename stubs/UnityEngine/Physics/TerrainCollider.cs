// Stand-in for the engine's TerrainCollider: the ground surface given by a terrain's heights, placed at its object's position.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class TerrainCollider : Collider
    {
        TerrainData m_TerrainData;

        // The heights collided with; when none is set, those of the Terrain on the same object.
        public TerrainData terrainData
        {
            get
            {
                if (m_TerrainData != null)
                    return m_TerrainData;
                Terrain terrain = GetComponent<Terrain>();
                return terrain != null ? terrain.terrainData : null;
            }
            set { m_TerrainData = value; }
        }

        // World height of the surface at (x, z); false outside the terrain's area.
        internal bool HeightAt(float x, float z, out float height)
        {
            height = 0f;
            TerrainData data = terrainData;
            if (data == null)
                return false;
            Vector3 pos = transform.position;
            Vector3 size = data.size;
            if (size.x <= 0f || size.z <= 0f)
                return false;
            float u = (x - pos.x) / size.x;
            float v = (z - pos.z) / size.z;
            if (u < 0f || u > 1f || v < 0f || v > 1f)
                return false;
            height = pos.y + data.GetInterpolatedHeight(u, v);
            return true;
        }

        float HeightClamped(TerrainData data, Vector3 pos, Vector3 size, float x, float z)
        {
            float u = Mathf.Clamp01((x - pos.x) / size.x);
            float v = Mathf.Clamp01((z - pos.z) / size.z);
            return pos.y + data.GetInterpolatedHeight(u, v);
        }

        // Surface normal from the slope of the heights around (x, z).
        internal Vector3 NormalAt(float x, float z)
        {
            TerrainData data = terrainData;
            if (data == null)
                return Vector3.up;
            Vector3 pos = transform.position;
            Vector3 size = data.size;
            const float e = 0.1f;
            float dx = HeightClamped(data, pos, size, x + e, z) - HeightClamped(data, pos, size, x - e, z);
            float dz = HeightClamped(data, pos, size, x, z + e) - HeightClamped(data, pos, size, x, z - e);
            return new Vector3(-dx / (2f * e), 1f, -dz / (2f * e)).normalized;
        }

        internal override float Distance(Vector3 p, out Vector3 normal)
        {
            float h;
            if (!HeightAt(p.x, p.z, out h))
            {
                normal = Vector3.up;
                return float.PositiveInfinity;
            }
            normal = NormalAt(p.x, p.z);
            return (p.y - h) * normal.y;
        }

        // Marches along the ray inside the terrain's box and refines the first downward crossing of the surface.
        internal override bool RaycastShape(Vector3 origin, Vector3 direction, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.up;
            TerrainData data = terrainData;
            if (data == null)
                return false;
            Vector3 pos = transform.position;
            Vector3 size = data.size;
            if (size.x <= 0f || size.z <= 0f)
                return false;
            float h;
            float hlen = (float)Math.Sqrt(direction.x * direction.x + direction.z * direction.z);
            if (hlen < 1e-4f)
            {
                if (direction.y >= 0f || !HeightAt(origin.x, origin.z, out h) || origin.y < h)
                    return false;
                distance = (origin.y - h) / -direction.y;
                if (distance > maxDistance)
                    return false;
                normal = NormalAt(origin.x, origin.z);
                return true;
            }
            float t0 = 0f;
            float t1 = maxDistance;
            if (!Clip(origin.x, direction.x, pos.x, pos.x + size.x, ref t0, ref t1)
                || !Clip(origin.z, direction.z, pos.z, pos.z + size.z, ref t0, ref t1)
                || !Clip(origin.y, direction.y, pos.y - 1f, pos.y + size.y + 1f, ref t0, ref t1))
                return false;
            float step = Mathf.Clamp(0.5f / hlen, 0.05f, 50f);
            if ((t1 - t0) / step > 20000f)
                step = (t1 - t0) / 20000f;
            float prevT = t0;
            float prevF = Above(data, pos, size, origin + direction * t0);
            if (prevF < 0f && t0 <= 0f)
                return false;
            for (float t = Math.Min(t0 + step, t1); ; t = Math.Min(t + step, t1))
            {
                float f = Above(data, pos, size, origin + direction * t);
                if (prevF >= 0f && f < 0f)
                {
                    float lo = prevT;
                    float hi = t;
                    for (int i = 0; i < 20; i++)
                    {
                        float mid = (lo + hi) * 0.5f;
                        if (Above(data, pos, size, origin + direction * mid) >= 0f)
                            lo = mid;
                        else
                            hi = mid;
                    }
                    distance = (lo + hi) * 0.5f;
                    Vector3 p = origin + direction * distance;
                    normal = NormalAt(p.x, p.z);
                    return true;
                }
                prevT = t;
                prevF = f;
                if (t >= t1)
                    return false;
            }
        }

        float Above(TerrainData data, Vector3 pos, Vector3 size, Vector3 p)
        {
            return p.y - HeightClamped(data, pos, size, p.x, p.z);
        }

        static bool Clip(float o, float d, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-9f)
                return o >= min && o <= max;
            float a = (min - o) / d;
            float b = (max - o) / d;
            if (a > b)
            {
                float tmp = a;
                a = b;
                b = tmp;
            }
            t0 = Math.Max(t0, a);
            t1 = Math.Min(t1, b);
            return t0 <= t1;
        }

        internal override void Spheres(List<Vector4> list)
        {
        }

        internal override void BoundingSphere(out Vector3 center, out float radius)
        {
            TerrainData data = terrainData;
            Vector3 size = data != null ? data.size : Vector3.zero;
            center = transform.position + size * 0.5f;
            radius = size.magnitude * 0.5f + 1f;
        }
    }
}
