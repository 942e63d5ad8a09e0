/*
 * Runs a seed-planting sequence in which the dad character walks through the points array in
 * order. PlantSeeds hands the follow camera to plantingCam, hides the arrow and gameplay UI, marks
 * the player busy and sends dad to the first point. DadReached then halts his agent and fires the
 * Plant trigger, and Seedingdone sends him on to the next point. currentPoint is the shared
 * cursor: once it passes the last point, EndTask runs two seconds later to restore the UI, target
 * and player and report the task complete.
 */
using UnityEngine;
public class Level4_Seeds : MonoBehaviour
{
    public GameObject area, init, arrow, dad;
    public Transform[] points;
    public Transform plantingCam;
    int currentPoint;

    void Awake()
    {
        GameObject.FindGameObjectWithTag("Player").transform.CopyTransform(init.transform);
        // area gets the dropPlace tag only five seconds after Awake.
        Invoke("reset", 5);
    }
    void reset()
    {
        area.tag = "dropPlace";
    }

    public void PlantSeeds()
    {
        GetComponent<LevelTargets>().DisableTarget();
        FindObjectOfType<SmoothFollow>().target = plantingCam;
        arrow.SetActive(false);
        SingletonForScripts<References>.Instance.GamePlayUI.SetActive(false);
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
        GameObject.FindWithTag("Player").transform.position = Vector3.zero;
        GameObject.FindWithTag("Player").transform.localEulerAngles = Vector3.zero;
        dad.SetActive(true);
        dad.GetComponent<Animator>().SetBool("Walk", true);        
        dad.GetComponent<NavMeshAgent>().SetDestination(points[currentPoint].position);
    }

    public void Seedingdone()
    {
        currentPoint++;
        if (currentPoint<points.Length)
        {
           // Resume undoes the Stop issued in DadReached, because the agent stays halted
           // otherwise.
           dad.GetComponent<NavMeshAgent>().Resume();
            dad.GetComponent<Animator>().SetBool("Walk", true);
            dad.GetComponent<NavMeshAgent>().SetDestination(points[currentPoint].position);
        }
        else
        {            
            Invoke("EndTask", 2);
        }
    }

    public void DadReached()
    {
        // Stop is called only while the agent is enabled.
        if (dad.GetComponent<NavMeshAgent>().enabled)
        {
            dad.GetComponent<NavMeshAgent>().Stop();
        }
        dad.GetComponent<Animator>().SetBool("Walk", false);
        dad.GetComponent<Animator>().SetTrigger("Plant");
    }

    void EndTask()
    {
        GetComponent<LevelTargets>().EnableTarget();
        SingletonForScripts<References>.Instance.GamePlayUI.SetActive(true);
        FindObjectOfType<InteractionManager>().isBussyinPicking = false;
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
