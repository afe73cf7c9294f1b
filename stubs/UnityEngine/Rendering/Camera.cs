// Stand-in for the engine's Camera: the main-camera lookup and a simple perspective projection from the transform, fieldOfView and Screen size.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderingPath
    {
        UsePlayerSettings = -1,
        VertexLit = 0,
        Forward = 1,
        DeferredLighting = 2,
        DeferredShading = 3
    }

    public sealed class Camera : Behaviour
    {
        // Vertical, in degrees.
        public float fieldOfView { get; set; } = 60f;

        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;

        // The first enabled camera, on an active object tagged MainCamera; null if there is none.
        public static Camera main
        {
            get
            {
                foreach (Camera cam in ActiveCameras())
                {
                    if (cam.gameObject.CompareTag("MainCamera"))
                        return cam;
                }
                return null;
            }
        }

        // Enabled cameras on active objects, in creation order.
        internal static List<Camera> ActiveCameras()
        {
            List<Camera> found = new List<Camera>();
            foreach (GameObject go in EngineLoop.gameObjects)
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components)
                {
                    if (c is Camera cam && !cam.destroyed && cam.enabled)
                        found.Add(cam);
                }
            }
            return found;
        }

        // x and y run 0..1 from the bottom left of the view; z is the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Quaternion r = transform.rotation;
            Quaternion inverse = new Quaternion(-r.x, -r.y, -r.z, r.w);
            Vector3 local = inverse * (position - transform.position);
            float halfHeight = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0) * local.z;
            float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
            float halfWidth = halfHeight * aspect;
            return new Vector3(0.5f + 0.5f * local.x / halfWidth, 0.5f + 0.5f * local.y / halfHeight, local.z);
        }
    }
}
