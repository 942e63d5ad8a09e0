/*
 * Walks the character into the bank. Awake switches the camera to CAM and hides DAD(Clone)'s first
 * child. MoveInBank starts two seconds later, heading for goal with motion at 1, and end fires
 * seven seconds after that to show the firework and complete the task.
 */
using UnityEngine;

public class enter_Bankl : MonoBehaviour
{
    public Transform CAM;
    NavMeshAgent nav;
    Animator anim;
    public Transform goal;
    // Use this for initialization
    void Awake()
    {
        FindObjectOfType<SmoothFollow>().target = CAM;
		GameObject.Find ("DAD(Clone)").transform.GetChild(0).gameObject.SetActive (false);
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        Invoke("MoveInBank", 2);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MoveInBank()
    {
        nav.SetDestination(goal.position);
        anim.SetFloat("motion", 1.0f);
        Invoke("end", 7);

    }

    void end()
    {
		GameObject.Find ("LevelCompleteFirework2").transform.GetChild (0).gameObject.SetActive (true);
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
