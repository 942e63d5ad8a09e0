/*
 * Walks the NPC to TVLoudge with its NavMeshAgent and marks reached once it gets within half a
 * unit, stopping the agent.
 */
using UnityEngine;

public class PresentsTaskNPC : MonoBehaviour
{
    public Transform TVLoudge;
    public bool reached;
    bool walking;

    void Update()
    {
        // Within 0.5 units counts as arrived; walking is cleared so the arrival runs only once.
        if (walking && Vector3.Distance(transform.position, TVLoudge.position) < 0.5f)
        {
            walking = false;
            GetComponent<NavMeshAgent>().Stop();
            reached = true;
        }
    }

    public void WalkToTVLoudge()
    {
        // Resume undoes any earlier Stop before the new destination is set.
        GetComponent<NavMeshAgent>().Resume();
        GetComponent<NavMeshAgent>().SetDestination(TVLoudge.position);
        walking = true;
    }
}
