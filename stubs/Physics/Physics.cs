// Stand-in for the engine's Physics: a plain version written from what src/ calls (no physics engine).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            SphereCastAll(ray.origin, radius, ray.direction, maxDistance, layerMask);

        // The swept sphere against each enabled collider's world box grown by the radius; a collider
        // the sphere already touches at the start is hit.
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Vector3 d = direction.normalized;
            var hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || c is WheelCollider || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.WorldBox(out Vector3 min, out Vector3 max);
                float t0 = 0, t1 = maxDistance;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = Axis(origin, i), v = Axis(d, i), lo = Axis(min, i) - radius, hi = Axis(max, i) + radius;
                    if (System.Math.Abs(v) < 1e-8f) { miss = o < lo || o > hi; continue; }
                    float a = (lo - o) / v, b = (hi - o) / v;
                    if (a > b) { float s = a; a = b; b = s; }
                    t0 = System.Math.Max(t0, a);
                    t1 = System.Math.Min(t1, b);
                    miss = t0 > t1;
                }
                if (miss) continue;
                hits.Add(new RaycastHit());
            }
            return hits.ToArray();
        }

        static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
    }
}
