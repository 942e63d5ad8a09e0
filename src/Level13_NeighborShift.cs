/*
 * Tracks a three-box carrying task plus a separate neighbor drop, and completes the quest once
 * both are done. The boxesDropped count picks which drop marker, glow and box are activated next,
 * so Boxes, drops and glows must have matching order and at least three entries.
 */
using UnityEngine;

public class Level13_NeighborShift : MonoBehaviour {

	public GameObject[] Boxes;
	public GameObject[] drops;
	public GameObject[] glows;

	bool neighborDropped;
	bool end;
	int boxesDropped;

	// Use this for initialization
	void Start () {
		boxesDropped=0;
	}
	
	
	public void BoxPicked(){
		drops[boxesDropped].SetActive(true);
	}

	public void BoxDropped(){
		// After the third drop the player is frozen. End runs here only if the neighbor already
		// dropped; otherwise NeighborDropped starts it.
		boxesDropped++;
		if (boxesDropped==3){
			FindObjectOfType<PlayerController>().isBusy=true;
			if (neighborDropped){
				SingletonForScripts <TutorialManager>.Instance.DialogBox (true,"Thank you for your help!");
				Invoke("End",3f);
			}
		} else {
			glows[boxesDropped].SetActive(true);
			BoxCollider [] coll=Boxes[boxesDropped].GetComponents<BoxCollider>();
			Boxes[boxesDropped].tag="PickupItem";
			foreach (BoxCollider box in coll){
				box.enabled=true;
			}
		}
		// placeBox snaps the just-dropped box onto its marker one second later; after the first
		// drop, box 0 goes to drop 0.
		Invoke("placeBox",1);
		
	}

	void placeBox(){
		Boxes[boxesDropped-1].transform.CopyTransform(drops[boxesDropped-1].transform);
		drops[boxesDropped-1].SetActive(false);
	}

	public void NeighborDropped(){
		neighborDropped=true;
		if (boxesDropped==3){
			SingletonForScripts <TutorialManager>.Instance.DialogBox (true,"TY for your help..  :)");
			Invoke ("End",3f);
		}
	}

	void End(){
		SingletonForScripts <TutorialManager>.Instance.DialogBox (false,string.Empty);
		FindObjectOfType<PlayerController>().isBusy=false;
		FindObjectOfType<QuestSystem>().TaskComplete(true);

	}
}
