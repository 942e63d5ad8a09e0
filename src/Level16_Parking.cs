/*
 * Runs a parking puzzle that ends with driving home. Reaching the spot freezes the player and, two
 * seconds later, shows either the difficult or the easy puzzle. PuzzleCompleted moves the player
 * to the origin, clears the blocking cars and hands control to the car. EndTask stops the car, and
 * four seconds later End completes the quest.
 */
using UnityEngine;

public class Level16_Parking : MonoBehaviour {

	public GameObject[] blockingCars;
	public GameObject puzzleDifficult;
	public GameObject puzzleEasy;
	public ParticleSystem difficult;
	public ParticleSystem easy;
	
	public Transform carCam;
	public TSSimpleCar carControls;
	
	public GameObject DiffSwipeTutHorizontal;
	public GameObject DiffSwipeTutVertical;
	public GameObject EasySwipeTutHorizontal;
	public GameObject EasySwipeTutVertical;
	
	[HideInInspector]
	public bool horizontalTut;

	public GameObject reachHome;
	public GameObject dadInCar;
	public GameObject returnHomeText;
	public GameObject glowObject;
	bool once;


	// Use this for initialization
	void Start () {
		GameObject.Find("DadCar").SetActive(false);
	}
	
	public void OnPlayerReached(){
		FindObjectOfType<PlayerController>().isBusy=true;
		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator> ().SetFloat ("motion", 0);
		SingletonForScripts<References>.Instance.GamePlayUI.SetActive(false);
		Invoke("initPuzzle",2);
		
	}
	
	void initPuzzle(){
		GetComponent<LevelTargets>().DisableTarget();
		// The parity of the restart counter picks the variant: 0 or 2 gives the difficult puzzle,
		// 1 or 3 the easy one.
		if (UserPrefs.restartedCarPuzzle%2==0){
			puzzleDifficult.SetActive(true);
		}else {
			puzzleEasy.SetActive(true);
		}

	}
	

	
	public void PuzzleCompleted(){
		// Uses the same parity test as initPuzzle, so the stopped effect matches the puzzle that
		// was shown.
		if (UserPrefs.restartedCarPuzzle%2==0){
			difficult.Stop();
		}else {
			easy.Stop();
		}
		MapCanvasController.Instance.Initialize(carControls.transform);
		puzzleDifficult.SetActive(false);
		puzzleEasy.SetActive(false);
		// Moves the player to the world origin with zero rotation while the car is driven.
		GameObject.FindWithTag("Player").transform.position=Vector3.zero;
		GameObject.FindWithTag("Player").transform.localEulerAngles=Vector3.zero;
		SingletonForScripts <References>.Instance.GamePlayUI.SetActive(false);
		SingletonForScripts <References>.Instance.CarUI.SetActive(true);
		SingletonForScripts <References>.Instance.ExitFromCarButton.SetActive(false);
	
		foreach (GameObject car in blockingCars){
			car.SetActive(false);
		}
		
		FindObjectOfType<SmoothFollow>().target=carCam;
		carControls.enabled=true;
		carControls.GetComponent<AudioSource>().enabled=true;
		reachHome.SetActive(true);
		dadInCar.SetActive (true);
		SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
		returnHomeText.SetActive (true);
	}

	public void EndTask(){
		if (glowObject)
		glowObject.SetActive(false);
		// A kinematic rigidbody is no longer moved by physics once the controls are off.
		carControls.GetComponent<Rigidbody>().isKinematic=true;
		carControls.enabled=false;
		carControls.GetComponent<AudioSource>().enabled=false;
		SingletonForScripts <References>.Instance.CarUI.SetActive(false);
		returnHomeText.SetActive (false);
		Invoke("End",4);
	}

	void End(){
		// Guard so that repeated EndTask calls complete the quest only once.
		if (!once){
			once=true;
			SingletonForScripts <References>.Instance.GamePlayUI.SetActive(true);
			GetComponent<LevelTargets>().EnableTarget();
			FindObjectOfType<QuestSystem>().TaskComplete(true);
		}
	}
}
