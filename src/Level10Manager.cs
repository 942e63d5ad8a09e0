/*
 * Runs the fire level. A NavMesh fire walks toward a target; if it arrives, a second fire appears
 * and the task is lost two seconds later. Once the fire stops moving, the spray point is enabled
 * and the objective advances a single time. Particle hits on this object fill the shared bar, and
 * 150 hits stop the fire and end the level through MorteinController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Level10Manager : MonoBehaviour
{
    public ParticleSystem fire;
    public GameObject fire2;
    public bool stopped;
    public NavMeshAgent MovingFire;
    public Transform target;
    public BoxCollider SprayPoint;
    bool once;
    public MorteinController mortein;
    /// <summary>
    /// Counts particle collisions; 150 means the fire is out.
    /// </summary>
    int Hit;
    public Image insectsLeft;
    public bool fireMoving;
    public Transform finalCam;
    public Transform finalCamPos;
    // Use this for initialization
    void Start()
    {
        SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.insects, true);
        insectsLeft = GameObject.Find("FillBarFlies").GetComponent<Image>();
        SingletonForScripts<References>.Instance.BarText.text = "Spreading Fire";
        insectsLeft.fillAmount = 0;
        stopped = false;
        MovingFire.SetDestination(target.position);fireMoving = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(fireMoving)
        {
            // Arrival means being within 1 unit of the target.
            if (Vector3.Distance(MovingFire.transform.position, target.position) < 1f)
            {
                fireMoving = false;
                fire2.SetActive(true);
                Invoke("EndLost", 2);
            }
        }
        else if(!fireMoving && !once)
        {
            once = true;
            SprayPoint.enabled = true;
            SingletonForScripts<References>.Instance.BarText.text = "Big Fire";
            insectsLeft.fillAmount = 0;
            SingletonForScripts<ObjectiveManager>.Instance.NextObjective();
        }
        
    }

    void OnParticleCollision(GameObject other)
    {
        if(!stopped)
        {
            Hit++;
            // Each collision call adds one hit; for example, 75 hits fill half the bar.
            insectsLeft.fillAmount = (float)Hit / 150;
            if (Hit == 150)
            {
                fire.Stop();
                stopped = true;
                // End is scheduled only while the fire is not moving.
                if(!fireMoving)
                {
                    Invoke("End", 2);
                }
            }
        }
    }
    void End()
    {
        mortein.EndLevel();
        SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.insects, false);
    }
    void EndLost()
    {
        finalCam.position = finalCamPos.position;
        finalCam.rotation = finalCamPos.rotation;
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        FindObjectOfType<QuestSystem>().TaskComplete(false);
        SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.insects, false);
    }
}
