/*
 * Walks a character to Target with a NavMeshAgent and shows a dialog once it arrives. Start caches
 * the Animator and agent and then calls SetTarget, so SetTarget must not run before Start. While
 * active, Update holds the "motion" parameter at 1. Within 2 units of Target, it shows the
 * history-book dialog, schedules setFalse to hide it 3 seconds later, and stops. Touching the
 * Player re-shows the same dialog with the same timer.
 */
using UnityEngine;

public class BookFind : MonoBehaviour
{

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

    /// <summary>
    /// The destination is taken once from target.position, so the agent does not follow a Target
    /// that moves later. The arrival check in Update still reads Target's current position.
    /// </summary>
    public void SetTarget(Transform target)
    {
        active = true;
        _ani.SetFloat("motion", 1);
        _agent.SetDestination(target.position);
    }

    void Update()
    {
        if (active)
        {
            _ani.SetFloat("motion", 1);
            // nearPlayer is never reset, so the arrival dialog fires only once, even if SetTarget
            // turns active back on.
            if (Vector3.Distance(transform.position, Target.position) < 2f&&!nearPlayer)
            {
                Invoke("setFalse", 3f);
                SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Can You find me History Book Father");
                nearPlayer = true;
                _ani.SetFloat("motion", 0);
                active = false;
            }
        }
        else
        {
            _ani.SetFloat("motion", 0);
        }
    }
		
			void OnTriggerEnter(Collider c){
				if (c.gameObject.CompareTag ("Player")) {
					SingletonForScripts<TutorialManager>.Instance.DialogBox (true, "Can You find me History Book Father");
					Invoke ("setFalse", 3f);
				}
			}
    void setFalse()
    {
        SingletonForScripts<TutorialManager>.Instance.DialogBox(false, "There is fire in the kitchen");
    }
}
