using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

// Job 35: talking to NPCs.
public class TalkTests
{
    // The chat manager with its bubble prefab (a world-space canvas holding the panel), the dialog data and NPCs.
    static Dialouges.Data Talkers(params Vector3[] npcs)
    {
        GameObject holder = new GameObject("Prefabs"), bubble = Scene.Child(holder, "Bubble");
        holder.SetActive(false);
        bubble.AddComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        var panel = T4.Ui<ChatPanel>("Panel", bubble.transform);
        (panel._text, panel.distance) = (panel.gameObject.AddComponent<Text>(), 2);
        new GameObject("Chat").AddComponent<ChatManager>().Dialog = bubble;
        for (int i = 0; i < npcs.Length; i++)
            new GameObject("Npc" + i, typeof(Animator), typeof(LookBehaviour), typeof(AnimalBehaviour)) { tag = "NPC" }.transform.position = npcs[i];
        var data = new GameObject("Dialogues").AddComponent<Dialouges>();
        Frame();
        return data.Game_Dialouges;
    }

    static ChatPanel Said(string speaker) => Object.FindObjectsOfType<ChatPanel>().SingleOrDefault(p => p._object.name == speaker);

    static bool Talks(string npc) => GameObject.Find(npc).GetComponent<Animator>().GetBool("Talk");

    [Fact]
    public void TalkGreetsTheNpcWhoLooksAndAnswersInBubblesAboveThemForAWhile()
    {
        using var s = new Scene();
        var data = Talkers(new Vector3(2, 0, 0));
        s.Press("talk");
        Frame();
        Assert.Contains(Said("Player")._text.text, data.Greetings.Select(d => d.my_Dialouge));
        Assert.Contains(Said("Npc0")._text.text, data.Greet_Positive_Replies.Select(d => d.my_Dialouge));
        Assert.Equal(new Vector3(2, 2, 0), Said("Npc0").transform.parent.position);
        Assert.True(Talks("Npc0"));
        Assert.Equal(s.Player.transform, GameObject.Find("Npc0").GetComponent<LookBehaviour>().target);
        Run(20.5f);
        Assert.Empty(Object.FindObjectsOfType<ChatPanel>());
    }

    [Fact]
    public void HelpPairsReplyAndQuestionTheNearestNpcAnswersBulliesRudelyAndNoneOutOfReach()
    {
        using var s = new Scene();
        var data = Talkers(new Vector3(0, 0, 2.5f), new Vector3(0, 0, 2.9f));
        var button = Scene.Ui("HelpButton");
        for (int i = 0; i < 6; i++, Run(21))
        {
            s.Press("help", button);
            int q = data.Help_Questions.FindIndex(h => h.help_String[0] == Said("Player")._text.text);
            Assert.Equal(data.Help_Replies[q].help_String[0], Said("Npc0")._text.text);
        }
        Assert.False(button.activeSelf || Talks("Npc1"));
        GameObject.Find("Npc0").GetComponent<AnimalBehaviour>().isBully = true;
        GameObject.Find("Npc0").GetComponent<Animator>().ResetTrigger("Talk");
        s.Press("talk");
        Assert.Contains(Said("Npc0")._text.text, data.Greet_Negative_Replies.Select(d => d.my_Dialouge));
        Assert.False(Talks("Npc0"));
        Run(21);
        GameObject.Find("Npc0").transform.position = GameObject.Find("Npc1").transform.position = new Vector3(3.1f, 0, 0);
        s.Press("talk");
        Assert.Empty(Object.FindObjectsOfType<ChatPanel>());
    }
}
