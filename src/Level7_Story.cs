/*
 * Plays a robbery cutscene. Start swaps the music, freezes the player at the origin, hides the HUD
 * and minimap and aims the camera at roomCam. After 4.5 s hideTargets disables targets and sets
 * the camera distance and height. Then, 14 s later, End restores the HUD, minimap, camera and
 * targets and completes the quest task.
 */
using UnityEngine;

public class Level7_Story : MonoBehaviour {
	public Transform roomCam;
	GameObject hud;
	void Start () {
		SoundManager.Instance.GetComponent<AudioSource>().Stop();
		SoundManager.Instance.PlaySound(GameManager.SoundState.ROBERRYBG);
		GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
		GameObject.FindWithTag("Player").transform.position = Vector3.zero;
		GameObject.FindWithTag("Player").transform.localEulerAngles = Vector3.zero;
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = false;
		FindObjectOfType<SmoothFollow>().target = roomCam;
		// Kept in a field because End must reactivate it, and GameObject.Find does not return
		// inactive objects.
		hud = GameObject.Find("GamePlayUI");
		hud.SetActive(false);
		SingletonForScripts<References>.Instance.ShoHideMiniMap(false);
		Invoke ("hideTargets",4.5f);
	}
	void hideTargets(){
		GetComponent<LevelTargets>().DisableTarget();
		FindObjectOfType<SmoothFollow>().distance = 1.4f;
		FindObjectOfType<SmoothFollow>().height = 0.6f;
		Invoke("End",14f);
		}
	void End(){
		hud.SetActive(true);
		SingletonForScripts<References>.Instance.ShoHideMiniMap(true);
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = true;
		FindObjectOfType<SmoothFollow>().target = GameObject.Find("CameraFollow").transform;
		GetComponent<LevelTargets>().EnableTarget();
		FindObjectOfType<QuestSystem>().TaskComplete(true);
		SoundManager.Instance.StopLoopedSound();
	}
}
