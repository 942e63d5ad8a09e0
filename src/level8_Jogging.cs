/*
 * Scripts a jogging level as a chain of timed steps. OnNeighborAsked starts the neighbor following
 * GirlFollowPoint. EndTask, called with a reach-point name, advances the run: "ParkPos" leads to
 * GoForCoffee after 15 seconds, "CoffeePos" plays a 10-second coffee scene ending in CoffeeDone,
 * and "EndPos" completes the task three seconds later. ReachPoint entries 1, 2 and 0 are shown one
 * at a time in that order.
 */
using UnityEngine;

public class level8_Jogging : MonoBehaviour {
	Transform GirlFollowPoint;
	bool jogging = false;
	public GameObject neighbor;
	/// <summary>
	/// At least three entries are used: 0 for the end, 1 for the park and 2 for the coffee stop.
	/// </summary>
	public GameObject[] ReachPoint;
	public GameObject coffeeScene;
	public GameObject coffeeDad;
	public Transform coffeeCam;
	public Transform coffeePos;
	public Material joggingTexure;
	/// <summary>
	/// Cached at the coffee stop before the UI is hidden, because GameObject.Find cannot find an
	/// inactive object; CoffeeDone reactivates the UI through this reference.
	/// </summary>
	GameObject hud;
	// Use this for initialization
	void Start () {
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.run, false);
        GameObject.Find("DadCar").SetActive(false);
		GirlFollowPoint = GameObject.Find("GirlFollowPoint").transform;
		GameObject.FindGameObjectWithTag ("Player").transform.FindChild ("man").GetComponent<Renderer> ().material = joggingTexure;
	}
	
	// Update is called once per frame
	void Update () {
		if (jogging) {
			neighbor.GetComponent<NavMeshAgent> ().SetDestination (GirlFollowPoint.position);
			// Run is turned off within 0.2 units of the point, and set back on only when it is
			// currently off.
			if (Vector3.Distance(neighbor.transform.position,GirlFollowPoint.position)<0.2f) {
				neighbor.GetComponent<Animator> ().SetBool ("Run", false);
			} else {
				if (neighbor.GetComponent<Animator> ().GetBool ("Run") == false) {
					neighbor.GetComponent<Animator> ().SetBool ("Run", true);
				}
			}
		}
		
	}
	public void OnNeighborAsked(){
		SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.UseButton, false);
        FindObjectOfType<PlayerController>().isBusy = true;
		GameObject.FindWithTag ("Player").GetComponent<Animator> ().SetFloat ("motion", 0);
		// The neighbor's tag and collider are removed before the 2.5-second dialogue that leads
		// into StartJogging.
		neighbor.tag = "Untagged";
		neighbor.GetComponent<BoxCollider> ().enabled = false;
        SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Hey, Let's go for jogging!");
        Invoke("StartJogging",2.5f);
	}
	void StartJogging (){
		FindObjectOfType<PlayerController> ().isBusy = false;
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, " ");
        neighbor.GetComponent<NavMeshAgent> ().SetDestination (GirlFollowPoint.position);
		jogging = true;
		ReachPoint [1].SetActive (true);
	}

	public void EndTask(string name){
		// The objective advances on every call, even for a name that matches no branch.
		SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
		if (name == "EndPos") {
			ReachPoint [0].SetActive (false);
			GameObject.FindWithTag ("Player").GetComponent<PlayerController> ().isBusy = true;
			GameObject.FindWithTag ("Player").GetComponent<Animator> ().SetFloat ("motion", 0);
			Invoke ("End", 3);
		} else if (name == "ParkPos") {
			ReachPoint [1].SetActive (false);
			GetComponent<LevelTargets> ().DisableTarget ();
			Invoke ("GoForCoffee", 15);
		} else if (name == "CoffeePos") {
			jogging = false;
			neighbor.SetActive (false);
			ReachPoint [2].SetActive (false);
			ReachPoint [0].SetActive (true);
			GameObject.FindWithTag ("Player").GetComponent<PlayerController> ().isBusy = true;
			GameObject.FindWithTag ("Player").GetComponent<Animator> ().SetFloat ("motion", 0);
			// The player is parked at the world origin and frozen while the coffee scene plays;
			// CoffeeDone later moves them to coffeePos.
			GameObject.FindWithTag ("Player").transform.position = Vector3.zero;
			GameObject.FindWithTag ("Player").transform.localEulerAngles = Vector3.zero;
			coffeeScene.SetActive (true);
			FindObjectOfType<SmoothFollow> ().protectFromWall.enableYaxis = false;
			FindObjectOfType<SmoothFollow> ().target = coffeeCam;
            hud = GameObject.Find ("GamePlayUI");
			// The walk button is released with UpAction before the HUD is hidden.
			SingletonForScripts<References>.Instance.walkButton.GetComponent<ETCButton>().UpAction();
			hud.SetActive (false);
			SingletonForScripts<References>.Instance.ShoHideMiniMap(false);
			GetComponent<LevelTargets> ().DisableTarget ();
            SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.BIRD);
			// Closes any open dialogue, such as the coffee invitation from GoForCoffee if its
			// 5-second close has not fired yet.
			DeleteShow ();
			Invoke ("CoffeeDone", 10);
		}
	}


	void GoForCoffee (){
		GetComponent<LevelTargets> ().EnableTarget ();
		SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
		ReachPoint [2].SetActive (true);
        SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Let's go for a cup of coffee!");
		Invoke ("DeleteShow", 5);
	}

	void DeleteShow (){
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false , " ");
    }

	void CoffeeDone (){
		coffeeDad.SetActive (false);
		hud.SetActive (true);
        SingletonForScripts<References>.Instance.ShoHideMiniMap(true);
        GetComponent<LevelTargets> ().EnableTarget ();
		GameObject.FindWithTag ("Player").GetComponent<PlayerController> ().isBusy = false;
		// CoffeeDone undoes the coffee-stop changes in turn: HUD, minimap, target, player control,
		// the camera's wall protection and its follow target. It then shows a closing line for 5
		// seconds and stops the looped sound.
		FindObjectOfType<SmoothFollow> ().protectFromWall.enableYaxis = true;
        GameObject.FindWithTag("Player").transform.CopyTransform(coffeePos);
		FindObjectOfType<SmoothFollow> ().target = GameObject.Find ("CameraFollow").transform;
        SingletonForScripts<TutorialManager>.Instance.DialogBox(true , "It's enough for today. I'm going back home.");
        Invoke ("DeleteShow", 5);
        SingeltonBase<SoundManager>.Instance.StopLoopedSound();    
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.run, true);

	}

	void End(){
		GameObject.FindWithTag ("Player").GetComponent<PlayerController> ().isBusy = false;
		FindObjectOfType<QuestSystem> ().TaskComplete (true);
	}
}
