/*
 * Plays a scripted phone call and a police-station scene as a chain of timed dialog steps.
 * ChangeDialog advances the shared msg counter and, for most steps, calls itself again after five
 * seconds. Step 8 breaks the chain and gives control back to the player through init. The chain
 * resumes only when PoliceStationReached is called, which schedules step 9. HUD, minimap and level
 * targets are hidden while dialog runs and restored afterwards, and End finally reports the task
 * complete to QuestSystem.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level10_TheifCaught : MonoBehaviour {

	public GameObject DadSpeech;
	public	Text 		DadText;
	public GameObject PolicemanSpeech;
	public	Text 		PolicemanText;
	public GameObject FinalSpeech;
	public	Text 		FinalText;

	public GameObject camerasToDisable;
	public GameObject glow;
	public Transform initPos;
	public Transform policePos;
	public Transform policeCam;

	/// <summary>
	/// Dialog step counter. It is incremented before the switch, so the first ChangeDialog call
	/// runs case 1 and case 14 is the last one reached.
	/// </summary>
	int msg;

	/// <summary>
	/// Found by name in Start and reused in init, PoliceStationReached and End, so Start must run
	/// before any of them.
	/// </summary>
	GameObject hud;

	// Use this for initialization
	void Start () {
		// Stops any running mission typewriter coroutines and hides its canvas before the call
		// dialog is shown.
		if (FindObjectOfType<MissionTypeWriterController>()){
			FindObjectOfType<MissionTypeWriterController>().StopAllCoroutines();
			FindObjectOfType<MissionTypeWriterController>().GetComponent<Canvas>().enabled=false;
		}
		GameObject.FindObjectOfType<QuestSystem>().showTaskOnStart=false;

		PolicemanSpeech.SetActive(true);
		PolicemanText.text="Hello there, am I talking to Mr. Brown?";

		// Starts the dialog chain: five seconds later msg becomes 1, and with 5 s per step case 8
		// fires 40 s after Start.
		Invoke ("ChangeDialog",5);

		hud = GameObject.Find("GamePlayUI");
		hud.SetActive(false);
		SingletonForScripts <References>.Instance.ShoHideMiniMap (false);
	}

	void ChangeDialog(){
		msg++;
		switch (msg){
		case 1:
			PolicemanSpeech.SetActive(false);
			DadSpeech.SetActive(true);
			DadText.text="Yes, that's me. Can I know whom I'm talking to?";
			Invoke ("ChangeDialog",5);
			break;
		case 2:
			GetComponent<LevelTargets>().DisableTarget();
			DadSpeech.SetActive(false);
			PolicemanSpeech.SetActive(true);
			PolicemanText.text="Very well. I am talking from the Police Station.";
			
			Invoke ("ChangeDialog",5);
			break;
		case 3: 
			PolicemanText.text="I wanted to talk to you regarding the robbery you reported. ";
			
			Invoke ("ChangeDialog",5);
			break;
		case 4:
			PolicemanSpeech.SetActive(false);
			DadSpeech.SetActive(true);
			DadText.text="Yes, please!";
			
			Invoke ("ChangeDialog",5);
			break;
		case 5:
			DadSpeech.SetActive(false);
			PolicemanSpeech.SetActive(true);
			PolicemanText.text="We've caught the thief who robbed your house.";
			
			Invoke ("ChangeDialog",5);
			break;
		case 6:
			PolicemanText.text="Now we want you to visit us for official process and to collect your stuff.";
			
			Invoke ("ChangeDialog",5);
			break;
		case 7:
			PolicemanSpeech.SetActive(false);
			DadSpeech.SetActive(true);
			DadText.text="Sure, I'll visit the Police Station right away.";
			
			Invoke ("ChangeDialog",5);
			break;
		// There is no Invoke here, so the chain stops until PoliceStationReached schedules msg 9.
		case 8:
			PolicemanSpeech.SetActive(false);
			DadSpeech.SetActive(false);
			init();
			break;
		case 9:
			FinalSpeech.SetActive(true);
			FinalText.text="Hello there, this is the thief that robbed your house.";
			
			Invoke ("ChangeDialog",5);
			break;
		case 10:
			FinalText.text="We have successfully collected your lost items from him.";
			
			Invoke ("ChangeDialog",5);
			glow.SetActive(true);
			break;
		case 11:
			glow.SetActive(false);
			FinalText.text="Now we require your signatures on this paper to complete our process.";
			
			Invoke ("ChangeDialog",5);
			break;
		case 12:
			FinalText.text="And then you can take your stuff with you.";
			Invoke ("ChangeDialog",5);
			break;
		case 13:
			FinalSpeech.SetActive(false);
			GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetTrigger("Signature");
			Invoke ("ChangeDialog",5);
			break;
		case 14:
			FinalSpeech.SetActive(true);
			// Shifts the bubble 380 units left in its parent's space; this runs once, since msg
			// never reaches 14 again.
			FinalSpeech.transform.localPosition=new Vector3(FinalSpeech.transform.localPosition.x - 380,FinalSpeech.transform.localPosition.y,0);
			FinalText.text="Thank you so much for your help officer!";
			
			GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetFloat("motion",0);
			// End runs 3 s later instead of another step, so msg stays at 14.
			Invoke ("End",3);
			break;
		}
	}
	
	/// <summary>
	/// Returns control to the player after the call: HUD, minimap and target come back, quest
	/// targets are shown and the player is moved to initPos.
	/// </summary>
	void init(){
		hud.SetActive(true);
		SingletonForScripts <References>.Instance.ShoHideMiniMap (true);
		GetComponent<LevelTargets>().EnableTarget();
		camerasToDisable.SetActive(false);
		GameObject.FindObjectOfType<QuestSystem>().SowTaskTargets();
		GameObject.FindGameObjectWithTag("Player").transform.CopyTransform(initPos);
		// Schedules camSwitch, which turns Camera.main off and on again 2.5 s later.
		Invoke("camSwitch",2.5f);
	}

	void camSwitch(){
		Camera cam = Camera.main;
		cam.enabled=false;
		cam.enabled=true;
	}
	
	//On Reaching Police station
	public void PoliceStationReached(){
		// Called when the player reaches the station. It freezes the player at policePos, points
		// the camera at policeCam, hides HUD and target, and resumes the dialog at step 9 after 2
		// s.
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy=true;
		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetFloat("motion",0);
		GameObject.FindGameObjectWithTag("Player").transform.CopyTransform(policePos);

		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis=false;
		FindObjectOfType<SmoothFollow>().target = policeCam;
		// Simulates releasing the walk button.
		SingletonForScripts <References>.Instance.walkButton.GetComponent<ETCButton> ().UpAction ();
		hud.SetActive(false);
		SingletonForScripts <References>.Instance.ShoHideMiniMap (false);
		GetComponent<LevelTargets>().DisableTarget();
		Invoke ("ChangeDialog",2);
	}

	//End of this task
	void End(){
		// Undoes PoliceStationReached: it re-enables camera Y-axis wall protection, frees the
		// player, restores target, HUD and minimap, then reports success.
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis=true;
		FinalSpeech.SetActive(false);
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy=false;
		GetComponent<LevelTargets>().EnableTarget();
		hud.SetActive(true);
		SingletonForScripts <References>.Instance.ShoHideMiniMap (true);
		FindObjectOfType<QuestSystem>().TaskComplete(true);
	}
	
}
