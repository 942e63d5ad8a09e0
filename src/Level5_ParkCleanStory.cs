using UnityEngine;

public class Level5_ParkCleanStory : MonoBehaviour
{
    public NeighborController_Level13 neighbor;

    public void NeighborAsked()
    {
        neighbor.tag = "Untagged";
        SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Let's clean the park together!");
        SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        // The neighbour's controller starts its walk in Start, the first time it is enabled.
        neighbor.enabled = true;
        Invoke("HideDialog", 3f);
    }

    void HideDialog()
    {
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, string.Empty);
    }
}
