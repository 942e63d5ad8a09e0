/*
 * Handles a two-stage pipe repair. The first use must pass an item named with "CorrectTool", which
 * stops the leak, its looping sound and the first glow, and swaps the active collider. Later uses
 * must pass "CorrectPipe", which freezes the player and opens the mini-game. The win and loss
 * methods then free the player and report to QuestSystem.
 */
using UnityEngine;

public class FixPipe : MonoBehaviour
{
    public GameObject leakage;
    public GameObject MiniGame;
    public GameObject hole;
    public Collider[] colliders;
    public GameObject[] glows;
    /// <summary>
    /// False until the correct tool is applied; it selects which stage OnFixedPipeUsed checks.
    /// </summary>
    private bool clog;
    private void Awake()
    {
        // Replaces the inspector array with this object's own colliders. At least two are needed,
        // and the first stays off until the tool stage is done.
        colliders = GetComponents<Collider>();
        colliders[0].enabled = false;
        SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WATERLEAK);
    }
    public void OnFixedPipeUsed(string item)
    {
        
        if (!clog)
        {
            if (item.Contains("CorrectTool"))
            {
                glows[0].SetActive(false);
                clog = true;
                leakage.SetActive(false);
                // Swaps interaction areas: the tool-stage collider turns off and the pipe-stage
                // one turns on.
                colliders[1].enabled = false;
                colliders[0].enabled = true;
                SingeltonBase<SoundManager>.Instance.StopLoopedSound();
            }
            else
            {
                SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Wrong tool...  Bring the right one.. ");
                Invoke("deleteDialog", 2);
            }
            
        }
        else if (clog)
        {
            if(item.Contains("CorrectPipe"))
            {
                glows[1].SetActive(false);
                GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
                GameObject.FindWithTag("Player").GetComponent<PlayerController>().GetComponent<Animator>().SetFloat("motion", 0);
                MiniGame.SetActive(true);
            }
            else
            {
                SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Wrong pipe...  Go and buy the right one.. ");
                // A wrong item leaves the stage unchanged and shows the hint for two seconds.
                Invoke("deleteDialog", 2);
            }
        }
    }
    void deleteDialog()
    {
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false,"Wrong pipe...  Go and buy right one.. " );
    }
    public void EndTaskWon()
    {
        hole.SetActive(false);
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
    public void EndTaskLost()
    {
        // A loss brings the leak back on screen before reporting failure.
        leakage.SetActive(true);
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        FindObjectOfType<QuestSystem>().TaskComplete(false);
    }
}
