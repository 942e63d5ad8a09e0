/*
 * Each frame, turns this object to face target; it stays still while target is unset.
 */
using UnityEngine;

public class DirectionalArrowController : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        if (target)
            transform.LookAt(target);
    }
}
