/*
 * Plays the cake-cutting beat on the attached CharacterIK. One second after start it hides the
 * target, gameplay UI and mission text and points the left hand at cake_pos. It drops the IK one
 * second later and reports the task complete three seconds after that.
 */
using UnityEngine;

public class cut_cake : MonoBehaviour
{

    CharacterIK characterIK;
    public Transform cake_pos;
    GameObject Player;

    void Start()
    {
        characterIK = GetComponent<CharacterIK>();
        characterIK.LevelNo = 0;
        Invoke("disable", 1.0f);
        Invoke("cutcake", 1.0f);

    }

    // Update is called once per frame
    void Update()
    {

    }
    void cutcake()
    {
        characterIK.LevelNo = 3;
        characterIK.Hand_Target_L = cake_pos;
        characterIK.isActiveIK = true;
        Invoke("deactive", 1.0f);
    }

    public void deactive()
    {
        characterIK.isActiveIK = false;
        Invoke("endTask", 3.0f);

    }
    void disable()
    {
        FindObjectOfType<LevelTargets>().DisableTarget();
        GameObject.Find("GamePlayUI").SetActive(false);
        GameObject.Find("MissionTypeWriter(Clone)").SetActive(false);
    }

    void endTask()
    {
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
