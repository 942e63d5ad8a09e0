using System.Collections;
using UnityEngine;

public class ShoppingTask : MonoBehaviour
{
    public GameObject mom;
    public GameObject david;
    public Transform shopPoint;
    public Transform endPoint;
    public float shoppingTime = 5f;

    public void StartBehavior()
    {
        gameObject.tag = "Untagged";
        WalkTo(shopPoint);
    }

    // Started by the mom at the shop; when it ends she walks into the EndTask trigger.
    public IEnumerator StartFinalBehavior()
    {
        yield return new WaitForSeconds(shoppingTime);
        WalkTo(endPoint);
    }

    void WalkTo(Transform point)
    {
        mom.GetComponent<NavMeshAgent>().SetDestination(point.position);
        david.GetComponent<NavMeshAgent>().SetDestination(point.position);
        david.GetComponent<Animator>().SetBool("ToWalking", true);
    }
}
