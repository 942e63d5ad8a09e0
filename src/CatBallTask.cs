/*
 * Runs a fetch task for the cat: it walks to the ball, carries it in its mouth and brings it to
 * the Player. Start does not start movement, so active must be set elsewhere, such as in the
 * inspector or by an outside SetTarget call. On reaching the Player, it tells PlayTask through
 * GotBackBall and stops the agent.
 */
using UnityEngine;
using UnityEngine.UI;
public class CatBallTask : MonoBehaviour
{

    public Transform Target;
    public Transform Player;

    public Transform catMout;

    private NavMeshAgent _agent;
    private Animator _ani;

    public bool active;

    private bool bringBack;
    private bool gotBall;
    void Start()
    {
        _ani = GetComponent<Animator>();
        _agent = GetComponent<NavMeshAgent>();
    }
 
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
            if (!gotBall)
            {
                // The destination is re-issued every frame, so the path follows a ball or Player
                // that is moving. The target switches to Player on the frame after gotBall becomes
                // true.
                SetTarget(Target);
            }
            if (gotBall)
            {
                SetTarget(Player);
            }
			if(Vector3.Distance(transform.position,Target.position) <2f&&!gotBall){
				// Making the ball kinematic keeps physics from pulling it out of the mouth after
				// it is parented. Setting localPosition to zero places it exactly at catMout.
				Target.GetComponent<Rigidbody> ().isKinematic = true;
				Target.transform.SetParent (catMout);
				Target.transform.localPosition = Vector3.zero;
				gotBall = true;
			}
            // bringBack guards the hand-off, so GotBackBall is called only once.
            if (gotBall&&!bringBack && Vector3.Distance(transform.position, Player.position)<2f)
            {
                bringBack = true;
                active = false;
                FindObjectOfType<PlayTask>().GotBackBall();
                _agent.Stop();
            }
        }
        else
        {
            _ani.SetFloat("motion", 0);
        }
    }
}
