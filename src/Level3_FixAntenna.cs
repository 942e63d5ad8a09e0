/*
 * Runs the antenna repair task. The player starts at startPos. The first PlayerReached call makes
 * them climb with root motion and switches the camera; the second puts their hands on IK targets
 * and shows the antenna UI. While the left or right button is held, Update rotates the antenna and
 * maps its angle to a signal fill. When no button is held, the SignalsMove coroutine jitters the
 * fill around the last value. Reaching the signal threshold hides the UI, which ends the
 * coroutine, and End and then EndTask play the climb down and complete the quest.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level3_FixAntenna : MonoBehaviour {

	Transform Camfollow;
	public Transform AntennaCam;
	public Transform AntennaPos;
	
	public Transform Antenna;
	public Transform AntennaTarget;
	
	public Transform left;
	public Transform right;
	public Transform startPos;

	public GameObject TVImage;

	bool reached;
	Text signals;
	bool rotatingLeft;
	bool rotatingRight;
	/// <summary>
	/// Centre of the idle jitter in SignalsMove; it is set when the coroutine starts and updated by
	/// Update on every rotated frame.
	/// </summary>
	float valueFilled;
	



	// Use this for initialization
	void Start () {
		GameObject.FindGameObjectWithTag("Player").transform.CopyTransform(startPos);
		Camfollow = GameObject.Find("CameraFollow").transform;
		FindObjectOfType<SmoothFollow>().target=Camfollow;
	}
	





	/// <summary>
	/// Every 0.05 s while AntennaUI is active and no button is held, this moves the fill by 0.005
	/// and reverses direction at about 0.01 from valueFilled. With valueFilled 0.5, the fill steps
	/// down to about 0.49, then climbs to about 0.51, then turns back.
	/// </summary>
	IEnumerator SignalsMove(){
		bool fillLeft=true;

		float range=.01f;
		valueFilled = SingletonForScripts <References>.Instance.SignalFillImage.fillAmount;
		
		// The loop ends once the UI is hidden, which Update does when the signal threshold is
		// reached.
		while (SingletonForScripts<References>.Instance.AntennaUI.activeInHierarchy){
			
			if (!rotatingRight && !rotatingLeft){
				if (fillLeft){
					SingletonForScripts <References>.Instance.SignalFillImage.fillAmount-=0.005f;
				} else {
					SingletonForScripts <References>.Instance.SignalFillImage.fillAmount+=0.005f;
				}
				
				if (SingletonForScripts <References>.Instance.SignalFillImage.fillAmount <= valueFilled - range)
					fillLeft=false;
				else if (SingletonForScripts <References>.Instance.SignalFillImage.fillAmount >= valueFilled + range)
					fillLeft=true;
				
			}
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	// When player is climbed antena
	public void PlayerReached(){
		// reached splits the calls: the first starts the climb, and any later call sets up the
		// rotation stage.
		if (!reached){
			SingletonForScripts <ObjectiveManager>.Instance.NextObjective();
			GetComponent<LevelTargets>().DisableTarget();
			SingletonForScripts <References>.Instance.ShowHideButton(ButtonType.walk,false);
			SingletonForScripts <References>.Instance.ShowHideButton(ButtonType.run,false);
			SingletonForScripts <ObjectiveManager>.Instance.Objective.SetActive(false);
			reached=true;
			GameObject.FindWithTag("Player").GetComponent<CharacterController>().enabled=false;

			GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion",0);
			GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy=true;

			GameObject.FindWithTag("Player").transform.position=AntennaPos.position;
			GameObject.FindWithTag("Player").transform.localEulerAngles=AntennaPos.localEulerAngles;

			GameObject.FindWithTag("Player").GetComponent<Animator>().applyRootMotion=true;
			GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("Climb",true);
			
			// Tilts the player 6 degrees on x for the climb pose; the else branch resets this to 0
			// and End sets it to 6 again.
			GameObject.FindWithTag("Player").transform.eulerAngles=new Vector3(6, GameObject.FindWithTag("Player").transform.eulerAngles.y, GameObject.FindWithTag("Player").transform.eulerAngles.z);
			GameObject.FindWithTag("Player").transform.FindChild("CameraHit").gameObject.SetActive(false);
			FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis=false;
			FindObjectOfType<SmoothFollow>().target=AntennaCam;
			FindObjectOfType<SmoothFollow>().LerpDistance=2;
		} else {
			GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("Climb",false);
			GameObject.FindWithTag("Player").GetComponent<Animator>().applyRootMotion=false;
			GameObject.FindWithTag("Player").transform.eulerAngles=new Vector3(0, GameObject.FindWithTag("Player").transform.eulerAngles.y, GameObject.FindWithTag("Player").transform.eulerAngles.z);
			FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis=false;
			FindObjectOfType<SmoothFollow>().target=Camfollow;
			FindObjectOfType<SmoothFollow>().distance = 5;
			FindObjectOfType<CharacterIK>().Hand_Target_L=left;
			FindObjectOfType<CharacterIK>().Hand_Target_R=right;
			FindObjectOfType<CharacterIK>().LevelNo=3;
			FindObjectOfType<CharacterIK>().weight=0;
			FindObjectOfType<CharacterIK>().isActiveIK=true;
			SingletonForScripts <References>.Instance.AntennaUI.SetActive(true);
			SingletonForScripts <References>.Instance.AntennaTutorial.SetActive(true);
			// The signal is the angle between the antenna's up and the target's forward divided by
			// 180, so 90 degrees gives 0.5 and 180 degrees gives 1.
			float currentdegree=Vector3.Angle(Antenna.up,AntennaTarget.forward);
			
			SingletonForScripts <References>.Instance.SignalFillImage.fillAmount = (currentdegree)/180;
			StartCoroutine(SignalsMove());
		}
	}



	/// <summary>
	/// val is true on press and false on release. The first press of either button hides the
	/// tutorial, so the design event is logged only once.
	/// </summary>
	public void OnLeftButtonClicked(bool val){
		if (SingletonForScripts<References>.Instance.AntennaTutorial.activeInHierarchy){
			SingletonForScripts<References>.Instance.AntennaTutorial.SetActive(false);
			Debug.Log("GamePlay:RotatingAntenna");
			SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:RotatingAntenna");
		}

		if (val)
		rotatingLeft=true;
		else 
		rotatingLeft=false;

		// A press starts the looped rotate sound, and a release stops it.
		if (val){
			SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.ROTATEANTENNA);
		} else {
			SingeltonBase<SoundManager>.Instance.StopLoopedSound();
		}
	}
	
	public void OnRightButtonClicked(bool val){
		if (SingletonForScripts<References>.Instance.AntennaTutorial.activeInHierarchy){
			SingletonForScripts<References>.Instance.AntennaTutorial.SetActive(false);
			Debug.Log("GamePlay:RotatingAntenna");
			SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:RotatingAntenna");
		}

		if (val)
			rotatingRight=true;
		else 
			rotatingRight=false;

		if (val){
			SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.ROTATEANTENNA);
		} else {
			SingeltonBase<SoundManager>.Instance.StopLoopedSound();
		}
	}


	void Update(){
		if (rotatingLeft){
			// Holding left turns the antenna 60 degrees per second about world y in the negative
			// direction; right uses the same rate in the positive direction.
			Antenna.eulerAngles += new Vector3(0,Time.deltaTime*-60,0);
			float currentdegree=Vector3.Angle(Antenna.up,AntennaTarget.forward);
			float signal = (currentdegree)/180;
			valueFilled = signal;
			SingletonForScripts <References>.Instance.SignalFillImage.fillAmount = signal;
			// A signal above 0.96 means an angle above about 172.8 degrees. Clearing the flag here
			// schedules End only once per hold.
			if (signal > .96f ) {
					SingeltonBase<SoundManager>.Instance.StopLoopedSound();
					rotatingLeft=false;
				SingletonForScripts <References>.Instance.AntennaUI.SetActive(false);
				Invoke("End",2.5f);
			}
		}

		if (rotatingRight){
			Antenna.eulerAngles += new Vector3(0,Time.deltaTime*60,0);
			float currentdegree=Vector3.Angle(Antenna.up,AntennaTarget.forward);
			float signal = (currentdegree)/180;
			valueFilled = signal;
			SingletonForScripts <References>.Instance.SignalFillImage.fillAmount = signal;
			if (signal > .96f ) {
					SingeltonBase<SoundManager>.Instance.StopLoopedSound();
					rotatingRight=false;
				SingletonForScripts <References>.Instance.AntennaUI.SetActive(false);
				Invoke("End",2.5f);
			}
		}
	}
	
	/// <summary>
	/// Shows the TV image, drops the IK hands, returns the camera to AntennaCam and plays ClimbDown
	/// with root motion; EndTask clears this 8 s later.
	/// </summary>
	void End(){
		TVImage.SetActive(true);
		FindObjectOfType<CharacterIK>().isActiveIK=false;
		FindObjectOfType<SmoothFollow>().target=AntennaCam;
		FindObjectOfType<SmoothFollow>().LerpDistance=2;
		GameObject.FindWithTag("Player").transform.eulerAngles=new Vector3(6, GameObject.FindWithTag("Player").transform.eulerAngles.y, 
		                                                                   GameObject.FindWithTag("Player").transform.eulerAngles.z);
		GameObject.FindWithTag("Player").GetComponent<Animator>().applyRootMotion=true;
		GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("ClimbDown",true);
		Invoke("EndTask",8f);
	}
	
	void EndTask(){
		// Restores the camera Y-axis wall protection and the objective panel hidden in
		// PlayerReached.
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis=true;
		SingletonForScripts <ObjectiveManager>.Instance.Objective.SetActive(true);
		GameObject.FindWithTag("Player").GetComponent<Animator>().applyRootMotion=false;
		GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("ClimbDown",false);
		FindObjectOfType<QuestSystem>().TaskComplete(true);
	}
}
