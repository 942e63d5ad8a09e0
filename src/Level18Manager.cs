/*
 * Passes level events on: success or failure to the scene's QuestSystem, and an NPC's arrival to
 * the next objective.
 */
using UnityEngine;

public class Level18Manager : MonoBehaviour
{
    public void TaskComplete()
    {
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }

    public void TaskFail()
    {
        // QuestSystem ignores every call after the first, so a failure reported after a success
        // changes nothing.
        FindObjectOfType<QuestSystem>().TaskComplete(false);
    }

    public void NPCReachAtTarget()
    {
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
    }
}
