/*
 * Talk fires the Talk trigger on this object's own Animator.
 */
using UnityEngine;

public class AnimalBehaviour : MonoBehaviour
{
    public bool isBully;

    public void Talk()
    {
        GetComponent<Animator>().SetTrigger("Talk");
    }
}
