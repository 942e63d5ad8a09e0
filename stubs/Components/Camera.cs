// Stand-in for the engine's Camera: a plain version written from what src/ calls (perspective projection only).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        // x and y run 0..1 across the view, z is the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position, r = transform.right, u = transform.up, f = transform.forward;
            float x = d.x * r.x + d.y * r.y + d.z * r.z;
            float y = d.x * u.x + d.y * u.y + d.z * u.z;
            float z = d.x * f.x + d.y * f.y + d.z * f.z;
            float h = z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            return new Vector3(0.5f + 0.5f * x / (h * aspect), 0.5f + 0.5f * y / h, z);
        }
    }
}
