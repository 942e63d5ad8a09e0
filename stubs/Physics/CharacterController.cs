// Stand-in for the engine's CharacterController: a plain version that moves its transform (no collisions; the ground is assumed flat).
namespace UnityEngine
{
    public enum CollisionFlags { None = 0 }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;

        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            return CollisionFlags.None;
        }

        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = new Vector3(2 * radius, Mathf.Max(height, 2 * radius), 2 * radius); }
    }
}
