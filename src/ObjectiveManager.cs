using UnityEngine;
using UnityEngine.UI;

public class ObjectiveManager : SingletonForScripts<ObjectiveManager>
{
    // The objective panel and its text.
    public GameObject Objective;
    public Text ObjectiveText;
    public string[] objectives = new string[0];
    public int currentObjective;

    void Start()
    {
        ShowObjective();
    }

    public void NextObjective()
    {
        currentObjective++;
        ShowObjective();
    }

    // Past the last line the text keeps the last one.
    void ShowObjective()
    {
        if (currentObjective < objectives.Length)
            ObjectiveText.text = objectives[currentObjective];
    }
}
