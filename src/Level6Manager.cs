/*
 * Builds the snowman one part per call, then waits for the ok button to complete the task.
 */
using UnityEngine;

public class Level6Manager : MonoBehaviour
{
    public GameObject[] snowmanParts;
    int part;

    public void OnSnowmanMaking()
    {
        // Parts appear in array order. Calls after the last part do nothing, so the ok button is
        // shown only once.
        if (part < snowmanParts.Length)
        {
            snowmanParts[part].SetActive(true);
            part++;
            // The button appears right after the final part, for example on the third call when
            // there are three parts.
            if (part == snowmanParts.Length)
                SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.ok, true);
        }
    }

    public void OnOkButtonPressed()
    {
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.ok, false);
        // The button is hidden before completing the task, so it cannot be pressed a second time.
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
