/*
 * Turns a character's head toward another NPC or the player. On entering an NPC trigger the
 * character always takes that NPC as target, but it looks and talks only half the time. Leaving
 * any Player or NPC trigger clears the target and stops the look.
 */
using UnityEngine;

public class LookBehaviour : MonoBehaviour
{
    public bool look;
    public Transform target;
    private Animator animator;
    private int randomlook;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Runs only when the animator layer has an IK pass. It aims half-weight two units above the
    /// target's origin.
    /// </summary>
    private void OnAnimatorIK(int layer)
    {
        if (look)
        {
            animator.SetLookAtWeight(.5f);
            animator.SetLookAtPosition(target.position + new Vector3(0, 2, 0));
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("NPC"))
        {
            // The integer range yields 0 or 1, so there is an even chance.
            randomlook = Random.Range(0, 2);

            if (randomlook == 1)
            {
                look = true;
                if (this.GetComponent<AnimalBehaviour>())
                {
                    this.GetComponent<AnimalBehaviour>().Talk();
                    if (other.gameObject.GetComponent<AnimalBehaviour>())
                    {
                        other.gameObject.GetComponent<AnimalBehaviour>().Talk();
                    }
                }
            }
            // The target is set even when look stays false, so a later look uses this NPC.
            target = other.gameObject.transform;
        }
    }
    public void LookTowardsPlayer()
    {
        look = true;
        // A bully turns to look but does not talk.
        if (!GetComponent<AnimalBehaviour>().isBully)
        {
            GetComponent<AnimalBehaviour>().Talk();
        }
        target = GameObject.FindWithTag("Player").transform;
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            look = false;
            target = null;
        }
        if (other.gameObject.CompareTag("NPC"))
        {
            look = false;
            target = null;
        }
    }
}
