/*
 * At start, untags two cars and schedules a level target to be disabled after 7 seconds. Each
 * added ingredient sets a flag. Once all three are set, the deep pan becomes a pickup item and the
 * oven is shown. Turning the oven on advances the objective and starts a once-per-second timer
 * that counts to 30. When it ends, the plate and bottle are shown, the camera follow target moves
 * to the layering view and the objective advances again.
 */
using UnityEngine;
using UnityEngine.UI;

public class prepare_cake_try : MonoBehaviour {


	public bool isEgg , isChicken, isChoco ;

	public GameObject mixture ; 

	public GameObject oven;

	public GameObject poured ;

	public GameObject cake_plate;

	public GameObject deepPan ;

	

	public GameObject bottle;

	public Transform layering_view;




	int time;
	Text timer;
	void Start () {
		if(GameObject.Find("DadCar"))
		{
			GameObject.Find("DadCar").tag = "Untagged";
		}
	if(GameObject.Find("BonusCar"))
		{
			GameObject.Find("BonusCar").tag = "Untagged";
		}
		Invoke("disable_target", 7f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void disable_target()
	{
		Debug.Log("called");
		FindObjectOfType<LevelTargets>().DisableTarget();
	}


	public void addItemsInPan (string item)
	{
		if(item == "Egg")
		{
			isEgg = true;
			poured.gameObject.SetActive(true);
		}
		else if(item == "ChickenBowl")
		{
			isChicken = true;
			poured.gameObject.SetActive(true);
		}
		else if(item == "choco_Bowl")
		{
			
			isChoco = true;
			mixture.SetActive(true);
		}


		// The flags persist between calls, so ingredients can arrive in any order; whichever call
		// completes the set unlocks the pan.
		if(isChoco && isChicken && isEgg)
		{
			deepPan.transform.tag = "PickupItem";
			deepPan.transform.GetComponent<BoxCollider>().enabled = false;
			deepPan.transform.GetComponent<BoxCollider>().enabled = true;
			oven.gameObject.SetActive(true);
		}


	}


	public void OnOven()
	{
		SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
		oven.tag = "Untagged";
		Debug.Log("on");
		SingletonForScripts<References>.Instance.DigitalClockSprite.SetActive(true);

		oven.transform.GetChild(0).gameObject.SetActive(true);
		timer = SingletonForScripts<References>.Instance.DigitalTimer;
		timer.text = "00:00";
		Invoke("startTimer", 1);

	}

	void startTimer()
	{
		Debug.Log("time started");
		 // time is only ever incremented here, so the display runs from 00:01 to 00:30 and stops
		 // on the 30th call, about 30 seconds after OnOven.
		 time += 1;
		timer.text = "00:" + time.ToString("00");
		if(time < 30)
			Invoke("startTimer", 1);
		else
		{
			SingletonForScripts<References>.Instance.DigitalClockSprite.SetActive(false);
			
			oven.transform.GetChild(0).gameObject.SetActive(false);
			cake_plate.SetActive(true);
			bottle.SetActive(true);
			FindObjectOfType<SmoothFollow>().target = layering_view;
			FindObjectOfType<touch_bottle>().bottleSelected = false ;
			SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
			SingeltonBase<SoundManager>.Instance.StopLoopedSound();
		}
	}
}
