/*
 * Shows one objective string at a time, starting with the first one on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveManager : SingletonForScripts<ObjectiveManager>
{
    // The objective panel and its text.
    public GameObject Objective;
    public Text ObjectiveText;
    public string[] objectives;
    int currentObjective;

    void Start()
    {
        ShowObjective();
    }

    public void NextObjective()
    {
        // The index has to stay below objectives.Length; with two objectives, only one call fits.
        currentObjective++;
        ShowObjective();
    }

    void ShowObjective()
    {
        ObjectiveText.text = objectives[currentObjective];
    }
}
