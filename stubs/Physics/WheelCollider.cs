// Stand-in for the engine's WheelCollider: a plain version that keeps its values (no wheel physics).
namespace UnityEngine
{
    public class WheelCollider : Collider
    {
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float steerAngle { get; set; }
        // Nothing spins the wheel here; the host may set rpm.
        public float rpm { get; set; }

        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }
}
