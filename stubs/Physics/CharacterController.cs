// Stand-in for the engine's CharacterController: a plain version that moves its transform (no collisions; the ground is assumed flat).
namespace UnityEngine
{
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public Vector3 velocity { get; private set; }
        public bool isGrounded { get; private set; } = true;

        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            return CollisionFlags.None;
        }

        public bool SimpleMove(Vector3 speed)
        {
            Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
            return isGrounded;
        }

        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = new Vector3(2 * radius, Mathf.Max(height, 2 * radius), 2 * radius); }
    }
}
