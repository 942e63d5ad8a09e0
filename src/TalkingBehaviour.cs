/*
 * Makes this character talk to the nearest active NPC-tagged object within reach. That NPC turns
 * toward the player, and both lines are shown through ChatManager. The type set by
 * Set_CurrentTalkType chooses the content: "help" gives a random help question and its matching
 * reply, and anything else gives a random greeting with a reply list chosen by the NPC's isBully
 * flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class TalkingBehaviour : MonoBehaviour
{
    public float reach = 3f;
    string currentTalkType = "greet";

    public void Set_CurrentTalkType(string type)
    {
        currentTalkType = type;
    }

    public void Talk_To_NPC()
    {
        GameObject npc = null;
        float nearest = reach;
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("NPC"))
        {
            float d = Vector3.Distance(transform.position, g.transform.position);
            if (d <= nearest)
            {
                nearest = d;
                npc = g;
            }
        }
        if (!npc)
            return;
        npc.GetComponent<LookBehaviour>().LookTowardsPlayer();
        Dialouges.Data data = FindObjectOfType<Dialouges>().Game_Dialouges;
        ChatManager chat = SingletonForScripts<ChatManager>.Instance;
        if (currentTalkType == "help")
        {
            // The same index picks the reply, so Help_Replies needs at least as many entries as
            // Help_Questions.
            int i = Random.Range(0, data.Help_Questions.Count);
            chat.ShowDialog(gameObject, string.Join("\n", data.Help_Questions[i].help_String));
            chat.ShowDialog(npc, string.Join("\n", data.Help_Replies[i].help_String));
        }
        else
        {
            List<Dialouges.Dialouge> replies = npc.GetComponent<AnimalBehaviour>().isBully ? data.Greet_Negative_Replies : data.Greet_Positive_Replies;
            chat.ShowDialog(gameObject, data.Greetings[Random.Range(0, data.Greetings.Count)].my_Dialouge);
            chat.ShowDialog(npc, replies[Random.Range(0, replies.Count)].my_Dialouge);
        }
    }
}
