using System;
using UnityEngine;

public class QuestSystem : MonoBehaviour
{
    public static event Action onInitializeDone;

    public bool showTaskOnStart = true;
    public GameObject levelCompletePanel;
    public GameObject levelFailedPanel;

    // The outcome of the current task, once it has ended.
    public bool isTaskEnded;
    public bool isComplete;

    void Start()
    {
        if (showTaskOnStart)
            SowTaskTargets();
        if (onInitializeDone != null)
            onInitializeDone();
    }

    public void SowTaskTargets()
    {
        FindObjectOfType<LevelTargets>().EnableTarget();
    }

    // Ends the current task once; later calls do nothing.
    public void TaskComplete(bool isComplete = true)
    {
        if (isTaskEnded)
            return;
        isTaskEnded = true;
        this.isComplete = isComplete;
        _Debug.LogInfo(isComplete ? "Task complete" : "Task failed");
        (isComplete ? levelCompletePanel : levelFailedPanel).SetActive(true);
    }
}
