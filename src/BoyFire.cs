/*
 * Walks a character to Target with a NavMeshAgent, mirroring BookFind without the trigger handler.
 * Once it comes within 2 units, it shows the kitchen-fire dialog a single time and stops. setFalse
 * runs 3 seconds later and hides the dialog.
 */
using UnityEngine;

public class BoyFire : MonoBehaviour {

	public Transform Target;

	private NavMeshAgent _agent;
	private Animator _ani;

	public bool active;

	private bool nearPlayer;

	void Start()
	{
		_ani = GetComponent<Animator>();
		_agent = GetComponent<NavMeshAgent>();
		SetTarget(Target);
	}

	public void SetTarget(Transform target)
	{
		active = true;
		_ani.SetFloat("motion", 1);
		_agent.SetDestination(target.position);
	}

	void Update()
	{
		if (active) {
             
			_ani.SetFloat("motion", 1);
			// Invoke is scheduled before the dialog opens, but it only fires 3 seconds later. The
			// nearPlayer and active flags stop this branch from running again.
			if (Vector3.Distance (transform.position, Target.position) < 2f&&!nearPlayer) {
                Invoke("setFalse", 3f);
				SingletonForScripts<TutorialManager>.Instance.DialogBox (true, "There is fire in the kitchen");
				nearPlayer = true;
                _ani.SetFloat("motion", 0);
                active = false;
			}
		} else {
			_ani.SetFloat ("motion", 0);
		}
	}
	void setFalse(){
		SingletonForScripts<TutorialManager>.Instance.DialogBox (false, "There is fire in the kitchen");
	}
}
