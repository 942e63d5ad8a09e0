/*
 * Runs a police-station scene. On start it replays the sound manager's audio source and tightens
 * the follow camera. After timed delays it restores player control at a start spot and points the
 * guide arrow at the policeman. reachedPoliceStation freezes the player at a fixed spot, switches
 * the camera to a fixed police view and shows a line. changeDialog then chains itself through
 * Invoke to show two more lines, hands control back and completes the quest task. The message
 * counter and the saved dialog position are shared between those two methods.
 */
using UnityEngine;

public class Level7_PoliceReport : MonoBehaviour {

	public GameObject Policeman;
	public Transform policeCam;
	public Transform finalposition;
	public Transform initPos;
	/// <summary>
	/// Counts changeDialog calls: 1 and 2 show the next line and reschedule, and 3 ends the scene
	/// with no further Invoke.
	/// </summary>
	int message;
	/// <summary>
	/// Local position of the dialog's first child, saved so the replies can be offset from it and
	/// the box put back at the end.
	/// </summary>
	Vector3 dialogPos;	
	void Start () {
		SoundManager.Instance.GetComponent<AudioSource>().Play();	
		FindObjectOfType<SmoothFollow>().distance = 2.0f;
		FindObjectOfType<SmoothFollow>().height = 0.6f;
		// The player is placed after 3 s and the arrow is aimed at 4.5 s, so the arrow appears
		// only after control returns.
		Invoke("initPlayer",3f);
		Invoke("Pointer",4.5f);
	}
	void Pointer(){
		FindObjectOfType<DirectionalArrowController>().target = Policeman.transform;
	}
	void initPlayer(){
		GameObject.FindGameObjectWithTag("Player").CopyTransform(initPos);
		FindObjectOfType<PlayerController>().isBusy = false;
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = true;
		FindObjectOfType<SmoothFollow>().target = GameObject.Find("CameraFollow").transform;
	}
	public void reachedPoliceStation(){
		FindObjectOfType<LevelTargets>().DisableTarget();
		GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
		GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0f);
		GameObject.FindWithTag("Player").transform.position = finalposition.position;
		GameObject.FindWithTag("Player").transform.localEulerAngles = finalposition.localEulerAngles;
		// Untagging the policeman and disabling its BoxCollider take it out of tag lookups and
		// collisions after the meeting starts.
		Policeman.tag = "Untagged";
		Policeman.GetComponent<BoxCollider> ().enabled = false;
		FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = false;
		FindObjectOfType<SmoothFollow>().target = policeCam;
		// Read before any offset is applied, so case 3 can restore the exact original position.
		dialogPos = SingletonForScripts<TutorialManager>.Instance.Dialog.transform.GetChild(0).localPosition;
		SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"Help me Sir! There was a robbery at my place last night.");
		Invoke ("changeDialog", 4f);
	}
	void changeDialog(){
		// The offset is taken from the saved position each time, not added up. For example,
		// dialogPos (0,0,0) with right (1,0,0) gives (180,0,0) on every call. The box is hidden
		// before the next line is shown.
		SingletonForScripts<TutorialManager>.Instance.Dialog.transform.GetChild(0).localPosition = dialogPos + transform.right * 180f;
		SingletonForScripts<TutorialManager>.Instance.DialogBox(false,string.Empty);
		message++;
		switch(message){
		case 1:
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"I’m so sorry to hear about that, Sir. ");
			Invoke ("changeDialog", 4f);
			break;
		case 2:
			SingletonForScripts<TutorialManager>.Instance.DialogBox(true,"Tell me in detail what happened, and I'll make a report of it. ");
			Invoke ("changeDialog", 5f);
			break;
		// Restores wall handling, the dialog position and player control, then reports success.
		case 3:
			FindObjectOfType<SmoothFollow>().protectFromWall.enableYaxis = true;
			SingletonForScripts<TutorialManager>.Instance.Dialog.transform.GetChild(0).localPosition = dialogPos ;
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
            FindObjectOfType<QuestSystem>().TaskComplete(true);
			break;
		}
	}
}
