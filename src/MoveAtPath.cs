/*
 * Moves the object through the path points in order while enableMove is set, then stops walking
 * and notifies a Level18Manager after the last one.
 */
using UnityEngine;

public class MoveAtPath : MonoBehaviour
{
    public bool enableMove;
    public Transform[] path;
    /// <summary>
    /// Waypoint being approached; it is not reset when movement ends.
    /// </summary>
    int index = 0;
    public float speed;
    Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (enableMove == true)
        {
            animator.SetBool("Walk", true);

            transform.position = Vector3.MoveTowards(transform.position, path[index].position, speed * Time.deltaTime);

            // A squared distance below 0.1 means within about 0.32 units, so the point counts as
            // reached.
            if ((transform.position - path[index].position).sqrMagnitude < 0.1f)
            {
                index++;

                if (index >= path.Length)
                {
                    animator.SetBool("Walk", false);
                    enableMove = false;
                    FindObjectOfType<Level18Manager>().NPCReachAtTarget();
                }
            }
        }
    }
}
