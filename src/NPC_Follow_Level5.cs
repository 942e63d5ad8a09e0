/*
 * While follow is set, walks the NavMeshAgent to target at the player's pace. It runs at speed 3.5
 * when PlayerController.isRun is true and walks at 2.0 otherwise. Within 0.5 units it stops and
 * clears both animation flags.
 */
using UnityEngine;

public class NPC_Follow_Level5 : MonoBehaviour {
	public Transform target;
	public bool follow;
	NavMeshAgent agent;
	Animator anim;
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
	}
	
	void Update () {
		if(follow){
			if(Vector3.Distance(transform.position,target.position)<0.5f){
				anim.SetBool("Walk",false);	
				anim.SetBool("Run",false);	
				agent.Stop();			
			}else{			
				if(GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().isRun){
					// Speed and flags change only on a mode switch, while Resume and
					// SetDestination run every frame.
					if(!anim.GetBool("Run")){
						anim.SetBool("Walk",false);	
						anim.SetBool("Run",true);
						agent.speed = 3.5f;
					}
				}else{
					if(!anim.GetBool("Walk")){
						anim.SetBool("Walk",true);	
						anim.SetBool("Run",false);
						agent.speed = 2.0f;
					}
				}
				agent.Resume();
				agent.SetDestination(target.position);
			}
		}
	}
}
