/*
 * Runs a gym instructor intro. Instructor untags this object, places and freezes the player,
 * switches the camera to cam and hides the HUD. ChangeDialogs reschedules itself to show three
 * lines, then hides the box. Reset runs 2 s later: it returns control, activates every gym object
 * and advances the objective.
 */
using UnityEngine;

public class TriggerDialog : MonoBehaviour {
	public Transform cam;
	public Transform player;
	public GameObject[] gym;
	int dialog;
	public void Instructor(){
		tag = "Untagged";
		GameObject.FindGameObjectWithTag("Player").transform.CopyTransform(player);
		FindObjectOfType<PlayerController>().isBusy=true;
		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetFloat("motion",0f);
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = false;
		FindObjectOfType<SmoothFollow>().target = cam;
		SingletonForScripts<References>.Instance.GamePlayUI.SetActive(false);		
		Invoke("ChangeDialogs",2f);
	}
	void ChangeDialogs(){
		// Counts calls: 1 to 3 show a line and reschedule, and 4 hides the box and schedules
		// Reset, which ends the chain.
		dialog++;
		switch(dialog){
		case 1:
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"Hello, there!");
			Invoke("ChangeDialogs",2f);
			break;
		case 2:
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"Your today's task will be to complete 4 exercises.");
			Invoke("ChangeDialogs",4f);
			break;
		case 3:
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"You have to work on each exercise for 20-25 minutes.");
			Invoke("ChangeDialogs",4f);
			break;
		case 4:			
			SingletonForScripts<TutorialManager>.Instance.DialogBox(false,string.Empty);
			Invoke("Reset",2f);
			break;
		}
	}
	void Reset(){	
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = true;
		// The camera target is the CameraFollow child found under the Player's transform.
		FindObjectOfType<SmoothFollow>().target = GameObject.FindGameObjectWithTag("Player").transform.FindChild("CameraFollow").transform;
		FindObjectOfType<PlayerController>().isBusy=false;
		foreach(GameObject t in gym){
			t.SetActive(true);
		}
		SingletonForScripts<References>.Instance.GamePlayUI.SetActive(true);
		SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
	}
}
