// Stand-in for the engine's Rigidbody: a plain version that moves its transform by velocity and gravity (no collisions).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public Vector3 centerOfMass { get; set; }

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        internal override void EngineFixedUpdate(float dt)
        {
            if (isKinematic) return;
            if (useGravity) velocity += Physics.gravity * dt;
            transform.position += velocity * dt;
        }
    }
}
