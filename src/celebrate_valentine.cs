/*
 * On start, stages the closing scene: it gives the tagged player a fixed local scale, points the
 * follow camera at CamPosition1, turns off the level target, and untags DadCar and BonusCar when
 * either exists.
 */
using UnityEngine;

public class celebrate_valentine : MonoBehaviour {
	GameObject Player;
	// Use this for initialization
	void Start () {
		
		Player = GameObject.FindGameObjectWithTag ("Player");
		Player.transform.localScale = new Vector3 (0.02f, -6.89f, 0.67f);
		FindObjectOfType<SmoothFollow> ().target = GameObject.Find ("CamPosition1").transform;
		FindObjectOfType<LevelTargets> ().DisableTarget ();
		if (GameObject.Find ("DadCar")) {
			GameObject.Find ("DadCar").tag = "Untagged";
		}
		if (GameObject.Find ("BonusCar")) {
			GameObject.Find ("BonusCar").tag = "Untagged";
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
