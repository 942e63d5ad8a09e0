/*
 * Runs the gift-shop box hand-off on timers. take_box waits 2.5 seconds before next_dialogue shows
 * the box, its first child and a line of dialogue with the camera on box_view. clear_dialogue
 * follows 2.5 seconds later, returning the camera to CameraFollow and closing the dialog box.
 */
using UnityEngine;

public class chocolate_box_handling : MonoBehaviour {

	public GameObject box;
	public GameObject arrow;
	public Transform pickup_chocolates;
	public Transform box_view;
	public Transform box_pos;
	public Transform handover_pos;
	public GameObject giftshop;

	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	public void take_box(){
		// The shop collider is switched off as soon as the box is taken.
		giftshop.GetComponent<BoxCollider> ().enabled = false;
		arrow.SetActive (false);
		Invoke ("next_dialogue",2.5f);
	}

	void clear_dialogue(){
		FindObjectOfType<SmoothFollow>().target =GameObject.Find ("CameraFollow").transform;
		SingletonForScripts<TutorialManager>.Instance.DialogBox (false, string.Empty);
	}

	void next_dialogue(){
		// Any open dialog is closed before the new line is shown.
		SingletonForScripts<TutorialManager>.Instance.DialogBox (false, string.Empty);
		SingletonForScripts<TutorialManager>.Instance.DialogBox (true, "Here You Go Sir");
		box.SetActive (true);
		box.transform.GetChild (0).gameObject.SetActive (true);
		FindObjectOfType<SmoothFollow>().target = box_view;
		Invoke ("clear_dialogue" , 2.5f);
	}
	public void position_reset(){
		GameObject.FindWithTag ("Player").transform.position = pickup_chocolates.position ;
		GameObject.FindWithTag ("Player").transform.localEulerAngles = pickup_chocolates.localEulerAngles;
	}
	public void handover_box(){
		// Snaps the player and the box to fixed marks, then reuses the same 2.5-second clear.
		GameObject.FindWithTag ("Player").transform.CopyTransform (handover_pos);
		box.transform.CopyTransform (box_pos);
		Invoke ("clear_dialogue", 2.5f);
	}
}
