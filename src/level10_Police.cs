/*
 * Runs the police-return scene. Start closes the first DoorOpener whose targetName is Front_Door.
 * PlayerReached hides the HUD and minimap, freezes the player at finalposition with the camera on
 * policeCam and shows a line. change reschedules itself every 5 s for two more lines. On the third
 * call it restores control, camera, HUD and minimap, shows glow and dropPos, hides policeScene and
 * re-enables targets.
 */
using UnityEngine;

public class level10_Police : MonoBehaviour {

	public GameObject policeScene;
	public GameObject glow;
	public GameObject dropPos;
	public Transform policeCam;
	public Transform finalposition;
	/// <summary>
	/// Counts change calls: 1 and 2 show a line and reschedule, and 3 ends the scene.
	/// </summary>
	int show;
	GameObject hud;
	void Start () {		
		DoorOpener[] doors = FindObjectsOfType<DoorOpener> ();
		foreach (DoorOpener door in doors) {
			if (door.targetName == "Front_Door") {
				door.Close ();
				door.isOpen = false;
				door.doorMesh.isDoorOpen = false;
				// Stops after the first matching door.
				break;
			}
		}
	}
	public void PlayerReached(){
		// Saved in a field so change can reactivate it, since GameObject.Find does not return
		// inactive objects.
		hud = GameObject.Find("GamePlayUI");
		hud.SetActive(false);
		SingletonForScripts<References>.Instance.ShoHideMiniMap(false);
		GetComponent<LevelTargets>().DisableTarget();
		FindObjectOfType<PlayerController>().isBusy = true;
		GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0f);
		GameObject.FindWithTag("Player").transform.position = finalposition.position;
		GameObject.FindWithTag("Player").transform.localEulerAngles = finalposition.localEulerAngles;
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = false;
		FindObjectOfType<SmoothFollow>().target = policeCam;
		SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"Hello there, We've caught the thief who robbed your house...");
		Invoke("change",5f);
	}
	void change(){
		show++;
		// The previous line is hidden before the next one is shown.
		SingletonForScripts<TutorialManager>.Instance.DialogBox(false," ");
		switch(show){
		case 1:
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"Here's your stollen stuff... ");
			Invoke("change",5f);
			break;
		case 2:
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"Have a good day... ");
			Invoke("change",5f);
			break;
		case 3:
			FindObjectOfType<PlayerController>().isBusy = false;
			FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = true;
			FindObjectOfType<SmoothFollow>().target = GameObject.Find("CameraFollow").transform;
			glow.SetActive(true);
			policeScene.SetActive(false);
			dropPos.SetActive(true);
			hud.SetActive(true);
			SingletonForScripts<References>.Instance.ShoHideMiniMap(true);
			GetComponent<LevelTargets>().EnableTarget();
			break;
		}
	}
}
