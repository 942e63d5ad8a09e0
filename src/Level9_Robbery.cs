/*
 * Stages a purse snatching in phases chosen by the flags playerReached, snatched and running.
 * Before the snatch, StartRobbery freezes the player at reachPoints[0], switches to camSwitch[0]
 * and after 3 s sends the thief to points[0]. Update fires the snatch on arrival: the bag goes
 * under handbagPosDavid, control returns, and the thief loops through runPoints. A close
 * attackButtonClicked stops the thief, punches, picks up the bag and enables reachPoints[1]. After
 * the snatch, StartRobbery plays the return scene and End completes the task.
 */
using UnityEngine;

public class Level9_Robbery : MonoBehaviour {
	public Transform[] camSwitch;
	public GameObject Thief;
	public GameObject Lady;
	public Transform[] points;
	public GameObject[] reachPoints;
	public GameObject handBag;
	public Transform handbagPosDavid;
	public Transform handbagPosMom;
	public GameObject endScene;
	/// <summary>
	/// Set by moveRobber, so Update checks for arrival only after the thief has been sent toward
	/// points[0].
	/// </summary>
	bool playerReached;
	/// <summary>
	/// Makes the snatch happen once and switches StartRobbery to its return branch.
	/// </summary>
	bool snatched;
	public GameObject theifMarker;
	public GameObject MomMarker;
	/// <summary>
	/// While true, Update steers the thief around runPoints; a successful attack clears it.
	/// </summary>
	bool running;
	public Transform[] runPoints;
	/// <summary>
	/// Index into runPoints of the thief's current goal.
	/// </summary>
	int runTo;
	void Start () {
		GameObject.Find ("DadCar").SetActive (false);		
	}

	void Update () {
		// Arrival within 0.8 units of points[0] fires the snatch. Both flags change inside the
		// block, so it runs only once.
		if (playerReached && !snatched && Vector3.Distance (Thief.transform.position, points [0].position) < .8f) {
			snatched = true;
			Thief.GetComponent<Animator> ().SetBool ("Run",false);
			Thief.GetComponent<Animator> ().SetTrigger ("Snatch");
			// The bag moves at 0.2 s, the run starts at 0.5 s and the dialog clears at 2 s.
			Invoke ("SnatchPurse",0.2f);
			Invoke ("RunRobber",0.5f);
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"Helpp...!!! ");
			Invoke ("DeleteDialog", 2.0f);
			playerReached = false;
		}
		if (running) {
			if (Vector3.Distance (Thief.transform.position, runPoints [runTo].position) < .5f) {
				// Wraps around: with 4 points, index 3 goes back to 0, so the chase loops until
				// the thief is stopped.
				runTo = (runTo + 1) % runPoints.Length;
				Thief.GetComponent<NavMeshAgent> ().SetDestination (runPoints [runTo].position);
			} else {
				// The same destination is reissued every frame while the thief is still away from
				// the point.
				Thief.GetComponent<NavMeshAgent> ().SetDestination (runPoints [runTo].position);
			}
		}
	}
	void SnatchPurse(){		
		handBag.transform.SetParent (handbagPosDavid);
		handBag.transform.localPosition = Vector3.zero;
		handBag.transform.localRotation = Quaternion.identity;
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = true;
		FindObjectOfType<SmoothFollow>().target = GameObject.Find("CameraFollow").transform;
		FindObjectOfType<PlayerController>().isBusy = false;
		SoundManager.Instance.PlaySound(GameManager.SoundState.SCREAMSOUND);
		// Turns the lady toward the thief on the horizontal plane only; y is zeroed so she does
		// not tilt.
		Vector3 tpos = Thief.transform.position - Lady.transform.position;
		Lady.transform.forward = new Vector3 (tpos.x, 0, tpos.z); 
		SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.AttackButton,true);
		GetComponent<LevelTargets>().EnableTarget();
		SingletonForScripts<ObjectiveManager>.Instance.NextObjective();		
	}
	void DeleteDialog(){
		SingletonForScripts<TutorialManager>.Instance.DialogBox(false," ");
	}
	/// <summary>
	/// Branches on snatched: false starts the event, and true runs the ending.
	/// </summary>
	public void StartRobbery(){
		if (!snatched) {	
			FindObjectOfType<PlayerController>().isBusy = true;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().SetFloat ("motion", 0f);
			GameObject.FindWithTag("Player").transform.position = reachPoints[0].transform.position;
			GameObject.FindWithTag("Player").transform.localEulerAngles = reachPoints[0].transform.localEulerAngles;
			FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = false;
			FindObjectOfType<SmoothFollow>().target = camSwitch[0];
			Invoke ("moveRobber",3f);
			GetComponent<LevelTargets>().DisableTarget();
			// The start point is deactivated so it stays off for the rest of the event.
			reachPoints [0].SetActive (false);
		} else {
			// Return branch: hides the thief, shows endScene, places the player at points[2],
			// moves the bag under handbagPosMom and calls End after 8 s.
			reachPoints[1].SetActive (false);
			Thief.SetActive (false);
			GetComponent<LevelTargets>().DisableTarget();
			SingletonForScripts<References>.Instance.GamePlayUI.SetActive(false);
			endScene.SetActive (true);
			FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = false;
			FindObjectOfType<SmoothFollow>().target = camSwitch[1];
			GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().SetFloat ("motion", 0f);
			GameObject.FindWithTag("Player").transform.position = points[2].position;
			GameObject.FindWithTag("Player").transform.localEulerAngles = points[2].localEulerAngles;	
			Lady.transform.LookAt(GameObject.FindWithTag("Player").transform);			
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"Thank you so much :) ");
			Invoke ("DeleteDialog", 3.0f);
			handBag.transform.SetParent (handbagPosMom);
			handBag.transform.localPosition = Vector3.zero;
			handBag.transform.localRotation = Quaternion.identity;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().SetFloat ("motion", 0f);
			Invoke ("End",8f);
		}
	}
	void RunRobber(){
		theifMarker.SetActive (true);
		Thief.GetComponent<Animator> ().SetBool ("Run",true);
		running = true;

	}
	void moveRobber(){		
		playerReached = true;
		Thief.GetComponent<Animator> ().SetBool ("Run",true);
		Thief.GetComponent<NavMeshAgent>().SetDestination(points[0].position);
	}
	public void attackButtonClicked(){		
		// The attack counts only within 1 unit of the thief. Farther clicks do nothing, and the
		// button stays shown.
		if(Vector3.Distance(GameObject.FindGameObjectWithTag("Player").transform.position,Thief.transform.position)<1.0f){			
			SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.AttackButton,false);
			Thief.GetComponent<NavMeshAgent>().Stop();
			Thief.GetComponent<Animator> ().SetTrigger ("Fall");
			reachPoints[1].SetActive (true);
			SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
			GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
			// Turns the player horizontally toward the bag before the punch.
			Vector3 tpos = handBag.transform.position - GameObject.FindWithTag("Player").transform.position ;
			GameObject.FindWithTag("Player").transform.forward = new Vector3(tpos.x,0f,tpos.z);
			GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("Punch");
			// After 1 s, pickBag hands the bag to InteractionManager and swaps the markers. The
			// thief's scream plays at 0.3 s.
			Invoke("pickBag",1.0f);
			SoundManager.Instance.PlaySound(GameManager.SoundState.PUNCHVD);
			Invoke ("ThiefScream",0.3f);
			// Stops Update from setting new destinations for the stopped thief.
			running = false;
		}
	}
	void ThiefScream(){
		SoundManager.Instance.PlaySound(GameManager.SoundState.THIEFHIT);
	}
	void pickBag(){
		GameObject.FindWithTag("Player").GetComponent<InteractionManager>().ToPickUp = handBag;
		GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("pickitem");
		theifMarker.SetActive (false);
		MomMarker.SetActive (true);
	}
	void End(){
		SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.AttackButton,false);
		SingletonForScripts<References>.Instance.GamePlayUI.SetActive(true);
		SingletonForScripts<TutorialManager>.Instance.DialogBox(false," ");
		GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
		FindObjectOfType<QuestSystem>().TaskComplete(true);
	}
	/// <summary>
	/// Guard that makes EndFail report failure at most once.
	/// </summary>
	bool failed;
	void EndFail(){
		if(!failed){
			failed = true;
			SingletonForScripts<References>.Instance.GamePlayUI.SetActive(true);
			SingletonForScripts<TutorialManager>.Instance.DialogBox(false," ");
			GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
			FindObjectOfType<QuestSystem>().TaskComplete(false);
		}
	}
}
