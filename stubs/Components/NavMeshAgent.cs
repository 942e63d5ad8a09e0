// Stand-in for the engine's NavMeshAgent: a plain version written from what src/ calls (straight-line moves, no mesh).
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public Vector3 velocity { get; set; }
        Vector3 target;
        bool hasPath, stopped;

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasPath = true;
            return true;
        }
        public void Stop() { stopped = true; velocity = Vector3.zero; }
        public void Resume() { stopped = false; }

        internal override void EngineUpdate(float dt, float unscaledDt)
        {
            velocity = Vector3.zero;
            if (!hasPath || stopped || dt <= 0) return;
            Vector3 pos = transform.position;
            float left = Vector3.Distance(pos, target) - stoppingDistance;
            if (left <= 0) return;
            // Here the agent reaches full speed and turns to face its path at once, unlike Unity's
            // agent, which accelerates and turns gradually.
            Vector3 next = Vector3.MoveTowards(pos, target, Mathf.Min(speed * dt, left));
            Vector3 move = next - pos;
            velocity = move / dt;
            transform.position = next;
            Vector3 flat = new Vector3(move.x, 0, move.z);
            if (flat.magnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
        }
    }
}
