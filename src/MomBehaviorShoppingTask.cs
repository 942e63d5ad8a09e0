/*
 * Reacts to trigger markers, identified by collider name, during the shopping task. At Pos1, david
 * stops walking, the marker is disabled and the looped sound stops. At Pos2, the final
 * ShoppingTask coroutine starts. EndTask completes the quest.
 */
using UnityEngine;

public class MomBehaviorShoppingTask : MonoBehaviour
{
    public GameObject david;
    void Start()
    {
    }

    void Update()
    {
    }
    void OnTriggerEnter(Collider collider)
    {
        if(collider.name == "Pos1")
        {
            david.GetComponent<Animator>().SetBool("ToWalking",false);
            collider.gameObject.SetActive(false);
            SingeltonBase<SoundManager>.Instance.StopLoopedSound();
        }
        else if(collider.name == "Pos2")
        {

            // StartCoroutine on this component ties the coroutine's lifetime to this object, not
            // to ShoppingTask. Disabling the marker keeps it from starting twice.
            StartCoroutine(FindObjectOfType <ShoppingTask>().StartFinalBehavior());
            david.GetComponent<Animator>().SetBool("ToWalking", false);
            collider.gameObject.SetActive(false);

        }
        else if (collider.name == "EndTask")
        {
                FindObjectOfType<QuestSystem>().TaskComplete();
        }
    }
}
