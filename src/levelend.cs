/*
 * On the first trigger entry, the object named "wife" is sent to the table and the player's
 * controller is disabled. After that, Update keeps her Walk animation on until she is within 0.3
 * units of the table.
 */
using UnityEngine;

public class levelend : MonoBehaviour {

	public bool oncetrig;
	public Transform table;

	GameObject wife_instance;

	// Use this for initialization
	void Start () {

		wife_instance = GameObject.Find("wife").gameObject;
	}
	
	// Update is called once per frame
	void Update () {

		if(oncetrig)
		{
			if(Vector3.Distance(table.position,wife_instance.transform.position) <= 0.3f)
			{
				wife_instance.GetComponent<Animator>().SetBool("Walk",false);
			}
			else
			{
				wife_instance.GetComponent<Animator>().SetBool("Walk",true);
			}
		}
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(oncetrig == false)
		{
			oncetrig = true;
			wife_instance.GetComponent<NavMeshAgent>().SetDestination(table.position);
			GameObject.FindWithTag("Player").GetComponent<CharacterController>().enabled = false;
			GameObject.Find("Jump Indicator").SetActive(false);
			// The task completes only if the move flag is already set when the trigger is entered.
			if (FindObjectOfType<follow_Husband_surprise>().move)
			{
				
				FindObjectOfType<QuestSystem>().TaskComplete(true);
			}
			
		}
	}
}
