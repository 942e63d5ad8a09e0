/*
 * Runs the book-hiding level. Mom alternates between sleeping and awake on random 8–11 second
 * timers until the book is picked up. Taking the book while she is awake, or talking to her before
 * it is hidden, fails the task; talking to her once bookHidden is true wins it. Each ending shows
 * a dialog, clears it after two seconds and reports to QuestSystem after four.
 */
using UnityEngine;

public class Level12aManager : MonoBehaviour
{
    public GameObject bookInHand;
    public GameObject book;
    public Animator Mom;
    bool bookPicked;
    public bool bookHidden;
    bool isSleeping;

    // Use this for initialization
    void Start()
    {
        Mom.SetTrigger("Sleep");
        isSleeping = true;
        bookPicked = false;
        // Random.Range with integer bounds excludes the upper bound, so waits are 8 to 11 seconds.
        Invoke("AwakeMom",Random.Range(8, 12));
        Invoke("TargetAssign", 9f);
    }
    void TargetAssign()
    {
        
    }
    void AwakeMom()
    {
        // Picking up the book stops this cycle, since neither callback reschedules once bookPicked
        // is true.
        if(!bookPicked)
        {
            Mom.SetTrigger("Sleep");
            isSleeping = false;
            Invoke("SleepMom", Random.Range(8, 12));
        }
       
    }
    void SleepMom()
    {
        if (!bookPicked)
        {
            // Each return to sleep puts the book back in place and out of the player's hand.
            bookInHand.SetActive(false);
            book.SetActive(true);
            Mom.SetTrigger("Sleep");
            isSleeping = true;
            Invoke("AwakeMom", Random.Range(8, 12));
        }
        
    }
    public void OnBookPicked()
    {
        bookPicked = true;
        // A book taken while Mom sleeps is not reported here; the outcome waits for the
        // conversation.
        if(!isSleeping)
        {
            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Hey, where are you taking my book? ");
            // Untagging Mom blocks further interaction once an outcome is decided.
            Mom.tag = "Untagged";
            Invoke("deleteDialog", 2);
            Invoke("OnEndFail", 4);
        }
          
    }
    public void OnMomInteraction()
    {
        // Holding the unhidden book skips the greeting and goes straight to the failing dialog.
        if(bookPicked && !bookHidden)
        {
            ChangeDialog();
        }
        else
        {
            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Hey Mom, let's go out and play...");
            Mom.tag = "Untagged";
            FindObjectOfType<PlayerController>().isBusy = true;
            Invoke("ChangeDialog", 2);
        }
    }

    void ChangeDialog()
    {
        // Talking before picking up the book fails, because Mom keeps reading.
        if(!bookPicked)
        {
            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Oh no, I have to finish reading this book. ");
            Invoke("deleteDialog", 2);
            Invoke("OnEndFail", 4);
        }
        else if(bookPicked && !bookHidden)
        {
            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Hey, where are you taking my book? ");
            Invoke("deleteDialog", 2);
            Invoke("OnEndFail", 4);
        }
        else if(bookHidden)
        {
            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Oh alright, Let's go... ");
            Invoke("deleteDialog", 2);
            Invoke("OnEndWin", 4);
        }
    }
    void deleteDialog()
    {
        // Also frees the player locked by OnMomInteraction.
        FindObjectOfType<PlayerController>().isBusy = false;
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, " ");
    }
    void OnEndWin()
    {
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("normal");
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0);
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }

    void OnEndFail()
    {
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("normal");
            GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0);
            FindObjectOfType<QuestSystem>().TaskComplete(false);
            // A failure still advances the objective; the win path does not.
            SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
    }
}
