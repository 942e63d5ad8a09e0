/*
 * While isEnableFollow is true, sends the agent to Target's current position every frame and plays
 * the Walk animation while it moves.
 */
using UnityEngine;

public class MomFollow : MonoBehaviour
{
    public Transform Target;
    public bool isEnableFollow;
    NavMeshAgent agent;
    Animator animator;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (!isEnableFollow)
            return;
        agent.SetDestination(Target.position);
        // The 0.1 threshold keeps Walk off while the agent is nearly still.
        animator.SetBool("Walk", agent.velocity.magnitude > 0.1f);
    }
}
