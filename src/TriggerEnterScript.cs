/*
 * Once an object whose name contains "PointAndTrigger" enters its trigger, sets the Animator's
 * Idle flag and disables the NavMeshAgent.
 */
using UnityEngine;

public class TriggerEnterScript : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Contains("PointAndTrigger"))
        {
            GetComponent<Animator>().SetBool("Idle", true);
            GetComponent<NavMeshAgent>().enabled = false;
        }
    }
}
