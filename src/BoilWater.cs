/*
 * Runs a boiling-water step. Turning on the stove works only once addedWater is true; then a
 * self-rescheduling Invoke chain counts 30 seconds on the shared digital timer, reveals the water
 * jug and advances the objective. WaterDroppedOnScreen separately locks the player, stops the
 * window from being an interaction target, opens the level door and raises the static OnDropped
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoilWater : MonoBehaviour
{
    public delegate void WaterDroppedOnWindow();
    /// <summary>
    /// Static, so subscribers hear drops from any instance; it is raised only after the window and
    /// door state have been updated.
    /// </summary>
    public static event WaterDroppedOnWindow OnDropped;
    public GameObject FireSmoke;
    public GameObject WaterJug;
    public bool addedWater;
    public GameObject window;
    private int time;
    private Text timer;
    public void WaterDroppedOnScreen()
    {
        FindObjectOfType<CharacterIK>().isActiveIK = false;
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0);
        // Untagging and disabling the collider stop the window from being picked up or triggered
        // again.
        window.tag = "Untagged";
        window.GetComponent<BoxCollider>().enabled = false;
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.PickupButton, false);
        FindObjectOfType<Level7Manager>().Door.SetActive(true);
        if (OnDropped != null)
        {
            OnDropped();
        }
    }
    public void OnStoveTurnedOn()
    {
        if(addedWater)
        {
            SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
            SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, false);
            GetComponent<BoxCollider>().enabled = false;
            gameObject.tag = "Untagged";
            SingletonForScripts<References>.Instance.DigitalClockSprite.SetActive(true);
            timer = SingletonForScripts<References>.Instance.DigitalTimer;
            timer.text = "00:00";
            // Starts the count; each setTimer call schedules the next one a second later.
            Invoke("setTimer", 1);
            FireSmoke.SetActive(true);
            SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.GRILL);
        }
        else
        {
            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Add water in pan. ");
            // Hides the hint again after two seconds.
            Invoke("deleteDialog", 2);
            
        }
    }
    private void setTimer()
    {
        // Each tick adds one second. The seventh tick shows "00:07" because of the two-digit
        // format, and the thirtieth ends the chain instead of rescheduling.
        time++;
        timer.text = "00:" + time.ToString("00");
        if (time < 30)
        {
            Invoke("setTimer", 1);
        }
        else
        {
            SingletonForScripts<References>.Instance.DigitalClockSprite.SetActive(false);
            WaterJug.SetActive(true);
            FireSmoke.SetActive(false);
            FindObjectOfType<Level7Manager>().throwWaterGlow.SetActive(true);
            SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
            SingeltonBase<SoundManager>.Instance.StopLoopedSound();
        }
    }
    private void deleteDialog()
    {
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "Add water in pan. ");
    }


}
