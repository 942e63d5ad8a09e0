using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MissionTypeWriterController : MonoBehaviour
{
    // The mission text is what the Text holds at Start; it is typed back one letter at a time.
    public Text missionText;
    public float letterDelay = 0.05f;
    string mission;

    void Start()
    {
        mission = missionText.text;
        missionText.text = string.Empty;
        StartCoroutine(TypeMission());
    }

    IEnumerator TypeMission()
    {
        foreach (char letter in mission)
        {
            missionText.text += letter;
            yield return new WaitForSeconds(letterDelay);
        }
    }
}
