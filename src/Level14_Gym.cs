/*
 * Runs four timed gym exercises. Excercise, called with a station name, hides the gameplay UI,
 * points the camera at that station and sets the matching animator bool. Fifteen seconds later
 * ExcerciseDone undoes this, and the fourth completion schedules End, which shows the hidden
 * equipment and completes the quest.
 */
using UnityEngine;



public class Level14_Gym : MonoBehaviour {
	
	public Transform TreamillCam;
	public Transform WeightCam;
	public Transform BoxingCam;
	public Transform PushupsCam;

	public Animator   punchingBag;
	public Transform  weights;

	/// <summary>
	/// Indexed by excercise-1: treadmill 1 is Jogging, pushups 2 is Pushup, weight lift 3 is
	/// WeightLift and boxing 4 is Boxing.
	/// </summary>
	string[] animations={"Jogging","Pushup","WeightLift","Boxing"};
	Animator anim;
	/// <summary>
	/// Counts finished sessions rather than distinct stations, so any four sessions, repeats
	/// included, trigger End.
	/// </summary>
	int excerciseDone;
	int excercise;

	Transform playerCam;
	Transform RightHand;
	GameObject     equipements1,equipements2;
	
	public bool lifting;
	Vector3 initPosWeight;

	
	// Use this for initialization
	void Start () {
		// With no parent, localPosition equals world position, which is why ExcerciseDone can
		// restore this recorded world position through localPosition.
		weights.SetParent(null);
		initPosWeight=weights.position;
		RightHand = GameObject.FindGameObjectWithTag("Player").GetComponent<HandPosition>().RightHand.transform;
		equipements1=GameObject.Find("pasted__group5").gameObject;
		equipements2=GameObject.Find("pasted__pasted__barbell").gameObject;
		equipements1.SetActive(false);
		equipements2.SetActive(false);
		playerCam = GameObject.FindGameObjectWithTag("Player").transform.FindChild("CameraFollow").transform;
		anim= GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
		// Turns off the level target 4.4 s after start.
		Invoke("DisableHand",4.4f);

	}
	
	void Update(){
		// While lifting, the weights follow the right hand's x and y every frame, with z held at
		// -45.
		if (lifting)
		weights.position=new Vector3(RightHand.position.x,RightHand.position.y,-45);
	}

	void DisableHand(){
		GetComponent<LevelTargets>().DisableTarget();
	}

	public void Excercise(string name){
		SingletonForScripts <References>.Instance.GamePlayUI.SetActive(false);
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis=false;

		switch (name){
		case "Excercise_treadmill":
			SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.JOGGING);
			FindObjectOfType<SmoothFollow>().target = TreamillCam;
			excercise=1;
			anim.SetBool(animations[0],true);
			break;
		case "Excercise_weightLift":
			FindObjectOfType<SmoothFollow>().target = WeightCam;
			excercise=3;
			lifting=true;
			anim.SetBool(animations[2],true);
			break;
		case "Excercise_Boxing":
			SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.BOXING);
			FindObjectOfType<SmoothFollow>().target = BoxingCam;
			excercise=4;
			punchingBag.SetBool("Move",true);
			anim.SetBool(animations[3],true);
			break;
		case "Excercise_pushups":
			FindObjectOfType<SmoothFollow>().target = PushupsCam;
			excercise=2;
			// Root motion is turned on only for pushups and is switched off again in
			// ExcerciseDone.
			anim.applyRootMotion=true;
			anim.SetBool(animations[1],true);
			break;
		}


		// Every exercise lasts a fixed 15 s.
		Invoke("ExcerciseDone",15);
	}
	
	void ExcerciseDone(){
		SingeltonBase<SoundManager>.Instance.StopLoopedSound();
		anim.applyRootMotion=false;
		punchingBag.SetBool("Move",false);
		// Relies on excercise still holding the value set by the last Excercise call.
		anim.SetBool(animations[excercise-1],false);
		lifting=false;
		weights.localPosition=initPosWeight;
		FindObjectOfType<PlayerController>().isBusy=false;
		anim.SetFloat("motion",0);
		FindObjectOfType<SmoothFollow>().target = playerCam;
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis=true;
		SingletonForScripts <References>.Instance.GamePlayUI.SetActive(true);
		excerciseDone++;
		if (excerciseDone==4){
			// Keeps the player busy for the 2 s before End releases them.
			FindObjectOfType<PlayerController>().isBusy=true;
			Invoke("End",2);
		}

	}

	void End(){
		equipements1.SetActive(true);
		equipements2.SetActive(true);
		FindObjectOfType<PlayerController>().isBusy=false;
		FindObjectOfType<QuestSystem>().TaskComplete(true);
	}

}
