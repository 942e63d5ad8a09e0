// Stand-in for the engine's Ray and RaycastHit: plain versions written from what src/ calls.
namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        Vector3 dir;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }

        public Vector3 direction { get => dir; set => dir = value.normalized; }
    }

    public struct RaycastHit { }
}
