/*
 * Wanders an NPC between random points. Start detaches its "Flag" child and numbers both objects.
 * EnableNPC schedules MoveTowardTarget after 3 seconds and CustomUpdate every 0.1 seconds, and
 * each move re-invokes itself; DisableNPC cancels all of it.
 */
using UnityEngine;

public class NPCPopulation : MonoBehaviour
{

    [SerializeField]
    [Range(10f, 50f)]
    private float moveRadious;


	public Vector2 xLimmits;
	public Vector2 yLimmits;

    private Transform _flag;

    private Animator anim;
    private NavMeshAgent agent;

    /// <summary>
    /// Shared by every instance, so the first NPC to start gets suffix 0, the next gets 1, and so
    /// on.
    /// </summary>
    static int Count = 0;

    void Start()
    {

        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();


        _flag = transform.Find("Flag");
        _flag.transform.parent = null;
        _flag.name += Count;
        gameObject.name += Count;
        Count++;
    }

    void MoveTowardTarget()
    {
        // The point lies within ±moveRadious of the current position and is then clamped on each
        // axis. For example, x 40 + 30 = 70 with xLimmits (-50, 50) becomes 50; yLimmits bounds Z.
        float randomX = Random.Range(-moveRadious, moveRadious);
        float randomZ = Random.Range(-moveRadious, moveRadious);

        Vector3 position = transform.position + new Vector3(randomX, 0, randomZ);

        position.x = Mathf.Clamp(position.x, xLimmits.x, xLimmits.y);
        position.z = Mathf.Clamp(position.z, yLimmits.x, yLimmits.y);

        if (agent)
        {
            agent.SetDestination(position);
        }
        _flag.transform.position = position;
        // The int overload of Random.Range gives a whole-second delay of 15 to 24 seconds.
        Invoke("MoveTowardTarget", Random.Range(15, 25));
    }

    public void DisableNPC()
    {
        CancelInvoke();
        if (agent && agent.enabled) agent.Stop();
        if (agent) agent.enabled = false;
        if (anim) anim.enabled = false;
    }

    public void EnableNPC()
    {
        // Cancelling first keeps repeated calls from stacking duplicate invokes.
        CancelInvoke();
        if (anim) anim.enabled = true;
        if (agent)
        {
            agent.enabled = true;
            agent.Resume();
            Invoke("MoveTowardTarget", 3f);
            InvokeRepeating("CustomUpdate", 0.1f, 0.1f);

        }
    }
    void CustomUpdate()
    {
        // Speed is capped at 1, so any velocity of 1 or more sets the same value.
        anim.SetFloat("Speed", Mathf.Clamp(agent.velocity.magnitude, 0f, 1f));
    }

}
