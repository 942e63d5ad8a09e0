/*
 * Untags the neighbour, advances the objective and completes the task, all in one call.
 */
using UnityEngine;

public class Level8Controller_New : MonoBehaviour
{
    public GameObject neighbour;

    public void OnNeighbourUsed()
    {
        // Without the tag, the neighbour stops matching tag-based interaction checks.
        neighbour.tag = "Untagged";
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
