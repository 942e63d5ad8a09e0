/*
 * Drives an NPC that carries each object in boxes to the matching DropPos in order, then walks to
 * finalPos. Update only detects arrival, stops the agent and fires a Pick or Drop trigger.
 * PickInHand toggles between attaching the box with hand IK and releasing it, then schedules
 * startWalk or finalWalk after 3 s. isPickingDropping blocks Update between the trigger and
 * startWalk. When a Level7_Story exists, the Run flag is set and cleared along with Walk.
 */
using UnityEngine;
public class NeighborController_Level13 : MonoBehaviour {
	public GameObject[] boxes;
	public Transform[] DropPos;
	public Transform finalPos;
	public Transform boxHoldPos;
	/// <summary>
	/// Set once the last box is placed; it switches Update to watching for finalPos.
	/// </summary>
	bool boxesDropped; 
	/// <summary>
	/// Index shared by boxes and DropPos, so DropPos needs at least as many entries as boxes.
	/// </summary>
	int currentBox;
	Animator anim;
	NavMeshAgent agent;
	CharacterIK ikCharacter;
	bool picked;
    /// <summary>
    /// True from a Pick or Drop trigger until startWalk clears it; arrival checks are frozen
    /// meanwhile.
    /// </summary>
    bool isPickingDropping;
	// Use this for initialization
	void Start () {
        currentBox = 0;
        picked = false;
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        ikCharacter = GetComponent<CharacterIK>();
        boxesDropped = false;
        ikCharacter.LevelNo = 3;
        // Start needs boxes to hold at least one entry, because index 0 is read here.
        agent.SetDestination(boxes[currentBox].transform.position);
        anim.SetBool("Walk", true);
        if(FindObjectOfType<Level7_Story>())
            anim.SetBool("Run", true);
    }

    // Update is called once per frame
    void Update() {
        if (!boxesDropped && !isPickingDropping)
        {
            if (picked)
            {
                // Drop when within 1 unit of the current drop spot.
                if (Vector3.Distance(transform.position, DropPos[currentBox].position) < 1f)
                {
                    agent.Stop();
                    anim.SetBool("Walk", false);
                    if (FindObjectOfType<Level7_Story>())
                        anim.SetBool("Run", false);
                    anim.SetTrigger("Drop");
                    isPickingDropping = true;
                }
            }
            else if (Vector3.Distance(transform.position, boxes[currentBox].transform.position) < 0.8f)
            {
                agent.Stop();
                anim.SetBool("Walk", false);
                if (FindObjectOfType<Level7_Story>())
                    anim.SetBool("Run", false);
                anim.SetTrigger("Pick");
                isPickingDropping = true;

            }
        }
        else
        {
            // Within 0.2 units of finalPos, the NPC snaps to it and notifies Level13_NeighborShift
            // if present. The component then disables itself, so Update stops.
            if (boxesDropped && Vector3.Distance(transform.position, finalPos.position) < 0.2f)
            {
                this.transform.CopyTransform(finalPos);
                agent.Stop();
                anim.SetBool("Walk", false);
                if (FindObjectOfType<Level7_Story>())
                    anim.SetBool("Run", false);
                if (FindObjectOfType<Level13_NeighborShift>())
                    FindObjectOfType<Level13_NeighborShift>().NeighborDropped();
                if (FindObjectOfType<Level5_CleanPark>())
                {

                }
                this.enabled = false;
            }
        }
    }
    /// <summary>
    /// The first call for a box (picked false) parents it to boxHoldPos and points the IK hands at
    /// it. The second call drops it at its DropPos and advances currentBox.
    /// </summary>
    void PickInHand()
    {
        if (!picked)
        {
            boxes[currentBox].transform.SetParent(boxHoldPos);
            boxes[currentBox].transform.localPosition = Vector3.zero;
            boxes[currentBox].transform.localRotation = Quaternion.identity;
            // Objects whose name contains GarbageBag get a fixed hand offset and rotation instead
            // of the zeroed pose.
            if (boxes[currentBox].name.Contains("GarbageBag"))
            {
                boxes[currentBox].transform.localPosition = new Vector3(0.02f, -0.081f, 0.024f);
                boxes[currentBox].transform.localEulerAngles = new Vector3(287, 341f, 113.8f);
            }
            // Each box needs children named LHand and RHand for the IK targets.
            ikCharacter.Hand_Target_L = boxes[currentBox].transform.FindChild("LHand").transform;
            ikCharacter.Hand_Target_R = boxes[currentBox].transform.FindChild("RHand").transform;
            ikCharacter.weight = .8f;
            ikCharacter.isActiveIK = true;
            picked = true;
            Invoke("startWalk", 3f);
        }
        else
        {
            picked = false;
            ikCharacter.weight = 0f;
            ikCharacter.isActiveIK = false;

            boxes[currentBox].transform.SetParent(null);
            boxes[currentBox].transform.CopyTransform(DropPos[currentBox]);
            currentBox++;
            // With 3 boxes, currentBox reaching 3 starts the final walk instead of another fetch.
            if (currentBox == boxes.Length)
            {
                boxesDropped = true;
                Invoke("finalWalk", 3f);
            }
            else
            {
                Invoke("startWalk", 3f);
            }
        }
    }
    void finalWalk()
    {
        agent.Resume();
        agent.SetDestination(finalPos.position);
        anim.SetBool("Walk", true);
        if (FindObjectOfType<Level7_Story>())
            anim.SetBool("Run", true);
    }

    void startWalk()
    {
        // Requires a valid index, an existing box and an enabled agent. If any check fails,
        // isPickingDropping stays true and Update keeps waiting.
        if (currentBox < boxes.Length && boxes[currentBox] && agent && agent.enabled)
        {
            // picked chooses the goal: the next box to fetch, or its drop spot while carrying it.
            if (!picked)
            {
                agent.SetDestination(boxes[currentBox].transform.position);
            }
            else
            {
                agent.SetDestination(DropPos[currentBox].transform.position);
            }
            agent.Resume();
            anim.SetBool("Walk", true);
            if (FindObjectOfType<Level7_Story>())
                anim.SetBool("Run", true);
            isPickingDropping = false;
        }
    }
}
