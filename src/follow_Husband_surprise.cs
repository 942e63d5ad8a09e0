/*
 * Makes the wife follow GirlFollowPoint once Move is called. Each frame, while levelend.oncetrig
 * is false, Update enables her NavMeshAgent and retargets it, turning Walk off within 0.5 units
 * and on beyond that.
 */
using UnityEngine;

public class follow_Husband_surprise : MonoBehaviour {
	public GameObject wife;

	private Transform HUSBAND_follow;

	public bool move = false;
	// Use this for initialization
	void Start () {
		HUSBAND_follow = GameObject.Find ("GirlFollowPoint").transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (FindObjectOfType<levelend>().oncetrig == false) {
			if (move) {


				wife.GetComponent<NavMeshAgent>().enabled =true;
				wife.GetComponent<NavMeshAgent> ().SetDestination (HUSBAND_follow.position);
				if (Vector3.Distance(HUSBAND_follow.position,wife.transform.position)<=0.5f)
				{
					wife.GetComponent<Animator> ().SetBool ("Walk", false);
				}
				else
				{
					wife.GetComponent<Animator> ().SetBool ("Walk", true);


				}
			}
		}
		
	}
	public void Move(){
		move = true;

		// Untags the object found by the name "wife", which is looked up by name rather than
		// through the wife field.
		GameObject.Find ("wife").tag = "Untagged";
	
	}
}
