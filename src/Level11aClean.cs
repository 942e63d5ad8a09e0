/*
 * Counts cleaned junk down from the inspector-set junk total. When the count reaches zero, the
 * player is released two seconds later and the quest reports success.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Level11aClean : MonoBehaviour
{
    public int junk;
    bool isTaskComplete;
   
    
   
    public void Remove()
    {
        // With junk at 3, the third Remove completes the task; later calls are ignored.
        if (!isTaskComplete)
        {
            junk--;
            if (junk <= 0)
            {
                isTaskComplete = true;
                Invoke("OnEnd", 2);
                
            }
        }
    }
    void OnEnd()
    {
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetTrigger("normal");
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0);
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
