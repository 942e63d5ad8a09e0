// Stand-in for the engine's Rigidbody2D: a plain version that moves its transform by velocity when not kinematic (no gravity, no collisions).
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public bool isKinematic { get; set; }

        internal override void EngineFixedUpdate(float dt)
        {
            if (!isKinematic) transform.position += (Vector3)(velocity * dt);
        }
    }
}
