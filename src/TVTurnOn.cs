/*
 * Handles the TV scene. SwitchOff advances the objective, shows the TV image and, 1.2 s later,
 * shows a dialog for 3 s and sends Dad, Boy and Girl to the lounge. Update then checks every frame
 * until all three have arrived.
 */
using UnityEngine;

public class TVTurnOn : MonoBehaviour
{
    public GameObject TVImage;
    public PresentsTaskNPC Dad, Boy, Girl;
    public GameObject gift;
    void Update()
    {
        // When all three have reached the TV, it advances the objective, reports "Gift_0" and
        // disables itself so this runs only once.
        if (Dad.reached && Boy.reached && Girl.reached)
        {
            ObjectiveManager.Instance.NextObjective();
            FindObjectOfType<Level9Manager>().OnGiftDropped("Gift_0");
            enabled = false;
        }
    }
    public void SwitchOff()
    {
        ObjectiveManager.Instance.NextObjective();
        Invoke("TurnTvOff", 1.2f);
        TVImage.SetActive(true);
        GetComponent<BoxCollider>().enabled = false;
        References.Instance.ShowHideButton(ButtonType.UseButton, false);
    }


    public void TurnTvOff()
    {
        TutorialManager.Instance.DialogBox(true, "Hey everyone, There's a very interesting TV show playing.");
        Invoke("deleteDialog", 3);
        Dad.WalkToTVLoudge();
        Boy.WalkToTVLoudge();
        Girl.WalkToTVLoudge();
    }
    void deleteDialog()
    {
        TutorialManager.Instance.DialogBox(false, "Hey everyone, There's a very interesting TV show playing.");
    }

}
