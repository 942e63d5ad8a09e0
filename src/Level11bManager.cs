/*
 * Handles gift delivery. The gifts counter indexes the parallel items and targets arrays, so each
 * drop parents the current item to its target at zero local pose, hides that target's marker and
 * unlocks the next item by tagging it pickable. After five drops the task completes three seconds
 * later, so both arrays need at least five entries.
 */
using UnityEngine;

public class Level11bManager : MonoBehaviour
{
    int gifts;
    public GameObject[] items;
    public GameObject[] targets;

    // Use this for initialization
    void Start()
    {
        gifts = 0;
        Invoke("TargetAssign", 9f);
    }
    void TargetAssign()
    {
       
        // Nine seconds in, the direction arrow points at the first item.
        FindObjectOfType<DirectionalArrowController>().target = items[0].transform;
    }

    public void OnGiftDropped()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        targets[gifts].transform.GetChild(0).gameObject.SetActive(false);
        items[gifts].transform.parent = targets[gifts].transform;
        items[gifts].transform.localPosition = Vector3.zero;
        items[gifts].transform.localEulerAngles = Vector3.zero;
        gifts++;
        if (gifts == 5)
        {
            Invoke("EndTask", 3);
        }
        else
        {
            items[gifts].tag = "PickupItem";
            items[gifts].transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    public void ItemPicked()
    {
        // Shows the marker on the current gift's target once its item is picked.
        targets[gifts].transform.GetChild(0).gameObject.SetActive(true);
    }

    void EndTask()
    {
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("normal");
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0);
        FindObjectOfType<QuestSystem>().TaskComplete(true);

    }
}
