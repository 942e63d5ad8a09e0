/*
 * Holds the tutorial UI and is reached through Instance. DialogBox either shows the panel with new
 * text or hides it, leaving the old text in place. ShowOrHide switches on or off the object that
 * matches a _tutorial value.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : SingletonForScripts<TutorialManager>
{
    // The dialog panel; its child 0 is the box holding DialogText.
    public GameObject Dialog;
    public Text DialogText;

    // One tutorial object per _tutorial value.
    public GameObject FillBarFlies;
    public GameObject UseButton;
    public GameObject DuckTutorial;
    public GameObject ThrowBallTutorial;

    public void DialogBox(bool show, string text)
    {
        if (show)
            DialogText.text = text;
        Dialog.SetActive(show);
    }

    public void ShowOrHide(_tutorial type, bool show)
    {
        GameObject tutorial = null;
        switch (type)
        {
            case _tutorial.insects:
                tutorial = FillBarFlies;
                break;
            case _tutorial.UseButton:
                tutorial = UseButton;
                break;
            case _tutorial.duckTutorial:
                tutorial = DuckTutorial;
                break;
            case _tutorial.throwBallTutorial:
                tutorial = ThrowBallTutorial;
                break;
        }
        // Each of the four _tutorial values has a case above, so tutorial is assigned before this
        // call.
        tutorial.SetActive(show);
    }
}
