// Stand-in for the Unity engine: Camera (main camera, screen <-> world for orthographic and perspective views).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        /// <summary>
        /// Cannot be set here, unlike Unity's aspect, which can override the screen ratio.
        /// </summary>
        public float aspect => (float)Screen.width / Screen.height;

        public static Camera main
        {
            get
            {
                foreach (var go in World.objects)
                    if (go.tag == "MainCamera" && !go.destroyed && go.activeInHierarchy)
                        foreach (var c in go.components) if (c is Camera cam && cam.enabledSelf) return cam;
                return null;
            }
        }

        static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        // Half extents of the view at the given depth.
        void Half(float depth, out float hw, out float hh)
        {
            hh = orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            hw = hh * aspect;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Half(position.z, out float hw, out float hh);
            Transform t = transform;
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            return t.position + t.right * (nx * hw) + t.up * (ny * hh) + t.forward * position.z;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 d = position - t.position;
            float x = Dot(d, t.right), y = Dot(d, t.up), z = Dot(d, t.forward);
            Half(z, out float hw, out float hh);
            return new Vector3((x / hw + 1f) * 0.5f * Screen.width, (y / hh + 1f) * 0.5f * Screen.height, z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 o = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 dir = orthographic ? transform.forward : o - transform.position;
            float len = (float)Math.Sqrt(Dot(dir, dir));
            return new Ray(o, dir * (1f / len));
        }
    }
}
