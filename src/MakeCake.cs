/*
 * Drives a cake-making step. Start hides several scene objects by name and untags the cars.
 * addItemsInPan unlocks the ingredients in a chain, and once all three flags are set it makes the
 * deep pan pickable and shows the oven. OnOven then starts a 30-second on-screen countdown. When
 * it ends, the countdown reveals the cake plate and bottle, advances the objective and stops the
 * looped sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakeCake : MonoBehaviour
{
    public bool isEgg, isChicken, isChoco;
    public GameObject mixture, oven, poured, cake_plate, deepPan, bottle, chickenbowl,choco;
    int time;
    Text timer;
    // Use this for initialization
    void Start()
    {
        GameObject.Find("Pear004").SetActive(false);
        GameObject.Find("banana006").SetActive(false);
        GameObject.Find("Plate007").SetActive(false);
        GameObject.Find("Pan").SetActive(false);
        if (GameObject.Find("DadCar"))
            GameObject.Find("DadCar").tag = "Untagged";
        if (GameObject.Find("BonusCar"))
        {
            GameObject.Find("BonusCar").tag = "Untagged";
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    void disable_target()
    {
        FindObjectOfType<LevelTargets>().DisableTarget();
    }

    /// <summary>
    /// Each ingredient unlocks the next: Egg enables the chicken bowl's collider and first child,
    /// and ChickenBowl does the same for choco. Any other item string only reaches the completion
    /// check below.
    /// </summary>
    public void addItemsInPan(string item)
    {
        if (item == "Egg")
        {
            isEgg = true;
            poured.gameObject.SetActive(true);
            chickenbowl.GetComponent<BoxCollider>().enabled = true;
            chickenbowl.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (item == "ChickenBowl")
        {
            isChicken = true;
            poured.gameObject.SetActive(true);
            choco.GetComponent<BoxCollider>().enabled = true;
            choco.transform.GetChild(0).gameObject.SetActive(true);
        }else if (item == "choco_Bowl")
        {
            isChoco = true;
            mixture.SetActive(true);
        }
        // The flags are never cleared, so any further call after all three are set runs this block
        // again.
        if (isChoco && isChicken && isEgg)
        {
            deepPan.transform.tag = "PickupItem";
            deepPan.transform.GetComponent<BoxCollider>().enabled = false;
            deepPan.transform.GetComponent<BoxCollider>().enabled = true;
            oven.gameObject.SetActive(true);
            oven.transform.GetChild(1).gameObject.SetActive(true);
        }

    }

    public void OnOven()
    {
        oven.tag = "Untagged";
        Debug.Log("on");
        SingletonForScripts<References>.Instance.DigitalClockSprite.SetActive(true);
        oven.transform.GetChild(0).gameObject.SetActive(true);
        // Child 0 and child 1 of the oven are swapped here, and child 0 is hidden again when the
        // timer finishes.
        oven.transform.GetChild(1).gameObject.SetActive(false);
        timer = SingletonForScripts<References>.Instance.DigitalTimer;
        timer.text = "00:00";
        // The first tick comes one second after the display reads 00:00.
        Invoke("startTimer",1);
    }

    void startTimer()
    {
        Debug.Log("time started");
        time++;
        // The "00" format pads to two digits, so time 7 shows 00:07.
        timer.text = "00:" + time.ToString("00");
        // Each tick reschedules itself one second later. The tick that reaches 30 shows 00:30 and
        // finishes baking instead of rescheduling.
        if(time <30)
        {
            Invoke("startTimer", 1);
        }
        else
        {
            SingletonForScripts<References>.Instance.DigitalClockSprite.SetActive(false);
            oven.transform.GetChild(0).gameObject.SetActive(false);
            cake_plate.SetActive(true);
            bottle.SetActive(true);
            SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
            SingeltonBase<SoundManager>.Instance.StopLoopedSound();
        }
    }

}
