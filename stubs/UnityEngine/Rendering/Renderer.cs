// Stand-in for the engine's Renderer and MeshRenderer: on/off state, shared and per-object materials, bounds and visibility.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool enabledFlag = true;
        Material[] shared = new Material[0];

        // Materials this renderer copied for itself; a clone makes its own again.
        [NonSerialized] List<Material> ownCopies = new List<Material>();

        public bool enabled
        {
            get { return enabledFlag; }
            set { enabledFlag = value; }
        }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
        }

        // Reading gives this renderer its own copy of its first material (made once), so changes
        // to it touch no other renderer; null when there is no material.
        public Material material
        {
            get
            {
                if (shared.Length == 0)
                    return null;
                return OwnCopy(0);
            }
            set
            {
                if (shared.Length == 0)
                    shared = new Material[1];
                shared[0] = value;
            }
        }

        // Each material as this renderer's own copy, as with material.
        public Material[] materials
        {
            get
            {
                Material[] result = new Material[shared.Length];
                for (int i = 0; i < shared.Length; i++)
                    result[i] = OwnCopy(i);
                return result;
            }
        }

        Material OwnCopy(int index)
        {
            Material m = shared[index];
            if ((object)m == null || ownCopies.Contains(m))
                return m;
            Material copy = new Material(m);
            copy.name = m.name + " (Instance)";
            shared[index] = copy;
            ownCopies.Add(copy);
            return copy;
        }

        // World-space box around the mesh of a MeshFilter on this object; a point at the object's
        // position when there is no mesh.
        public Bounds bounds
        {
            get
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                Vector3[] verts = (object)filter != null && (object)filter.sharedMeshRef != null ? filter.sharedMeshRef.vertexData : null;
                if (verts == null || verts.Length == 0)
                    return new Bounds(transform.position, Vector3.zero);
                Vector3 min = transform.TransformPoint(verts[0]);
                Vector3 max = min;
                for (int i = 1; i < verts.Length; i++)
                {
                    Vector3 p = transform.TransformPoint(verts[i]);
                    min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                    max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        // Seen when enabled, on an active object, with the bounds' center in front of an active
        // enabled camera and inside its view.
        public bool isVisible
        {
            get
            {
                if (!enabledFlag || !gameObject.activeInHierarchy)
                    return false;
                Vector3 center = bounds.center;
                foreach (Camera cam in Camera.ActiveCameras())
                {
                    Vector3 v = cam.WorldToViewportPoint(center);
                    if (v.z > 0f && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f)
                        return true;
                }
                return false;
            }
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }
}
