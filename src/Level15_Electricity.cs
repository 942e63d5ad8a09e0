/*
 * Runs a power-cut task. Shortly after start, darkness falls. Opening the electric board poses the
 * player with an IK right hand on the handle, and two one-second steps later the darkness lifts
 * and a puzzle appears. The puzzle result comes back through EndTaskWon or EndTaskLost, which free
 * the player and report success or failure.
 */
using UnityEngine;

public class Level15_Electricity : MonoBehaviour {

	public GameObject Puzzle;
	public Transform pos;
	public Transform handle;
	public GameObject darkness;
	public DoorOpener door;

	CharacterIK ikChar;

	// Use this for initialization
	void Start () {
		DoorMesh[] doors=FindObjectsOfType<DoorMesh>();
		// Marks every door open except the one named ElectricBoard.
		foreach (DoorMesh door in doors){
			if (door.Name!="ElectricBoard")
				door.isDoorOpen=true;
		}
		Invoke ("Loadsheding",1.5f);
		
	}
	
	void Loadsheding(){
		darkness.SetActive(true);
	}

	public void OnBoardOpened(){
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isBusy=true;
		GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetFloat("motion",0);
		GameObject.FindWithTag("Player").transform.position=pos.position;
		GameObject.FindWithTag("Player").transform.localEulerAngles=pos.localEulerAngles;
		ikChar = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterIK> ();
		ikChar.Hand_Target_R = handle;
		ikChar.LevelNo = 3;
		ikChar.weight=0.5f;
		ikChar.isActiveIK = true;
		door.Open();
		// StartGame releases the IK after 1 s and then schedules Game for 1 s later.
		Invoke ("StartGame",1);

	}
	
	void StartGame(){
		ikChar.isActiveIK = false;
		Invoke ("Game",1);
	}

	void Game(){
		darkness.SetActive(false);
		Puzzle.SetActive(true);
	}

	public void EndTaskWon(){
		GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy=false;
		FindObjectOfType<QuestSystem>().TaskComplete(true);

	}

	public void EndTaskLost(){
		// On a loss, darkness comes back before the failed task is reported.
		darkness.SetActive(true);
		GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy=false;
		FindObjectOfType<QuestSystem>().TaskComplete(false);
	}
}
