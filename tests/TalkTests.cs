/*
 * Builds a chat scene, runs the "talk" and "help" inputs, and checks the spawned ChatPanel bubbles
 * by speaker. The scene holds an inactive prefab holder with a world-space bubble, a ChatManager
 * that uses that bubble, one NPC-tagged walker at x = 2 and a Dialouges component. Talkers must be
 * called inside a Scene. It runs one frame before it hands back the dialog data.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

// Talking to NPCs.
public class TalkTests
{
    // The chat manager with its bubble prefab (a world-space canvas holding the panel), the dialog data and an NPC.
    static Dialouges.Data Talkers()
    {
        GameObject holder = new GameObject("Prefabs"), bubble = Scene.Child(holder, "Bubble");
        // The holder stays inactive, so the template panel is invisible to FindObjectsOfType and
        // only spawned copies count in Said and in the empty check.
        holder.SetActive(false);
        bubble.AddComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        var panel = TestHelpers.Ui<ChatPanel>("Panel", bubble.transform);
        (panel._text, panel.distance) = (panel.gameObject.AddComponent<Text>(), 2);
        new GameObject("Chat").AddComponent<ChatManager>().Dialog = bubble;
        new GameObject("Npc0", typeof(Animator), typeof(LookBehaviour), typeof(AnimalBehaviour)) { tag = "NPC" }.transform.position = new Vector3(2, 0, 0);
        var data = new GameObject("Dialogues").AddComponent<Dialouges>();
        Frame();
        return data.Game_Dialouges;
    }

    /// <summary>
    /// SingleOrDefault throws if two live panels share a speaker, and gives null if there are none,
    /// so a missing bubble fails as a null reference.
    /// </summary>
    static ChatPanel Said(string speaker) => Object.FindObjectsOfType<ChatPanel>().SingleOrDefault(p => p._object.name == speaker);

    [Fact]
    public void TalkGreetsTheNpcWhoLooksAndAnswersInBubblesAboveThemForAWhileAndHelpPairsQuestionAndReply()
    {
        using var s = new Scene();
        var data = Talkers();
        s.Press("talk");
        Frame();
        Assert.Contains(Said("Player")._text.text, data.Greetings.Select(d => d.my_Dialouge));
        Assert.Contains(Said("Npc0")._text.text, data.Greet_Positive_Replies.Select(d => d.my_Dialouge));
        // The NPC stands at (2,0,0), so its bubble is expected two units straight above it.
        Assert.Equal(new Vector3(2, 2, 0), Said("Npc0").transform.parent.position);
        Assert.Equal(s.Player.transform, GameObject.Find("Npc0").GetComponent<LookBehaviour>().target);
        // After 20.5 seconds every bubble must be gone.
        Run(20.5f);
        Assert.Empty(Object.FindObjectsOfType<ChatPanel>());

        var button = Scene.Ui("HelpButton");
        s.Press("help", button);
        // The player's help line is looked up among the questions, and the NPC must answer with
        // the reply at the same index. FindIndex gives -1 on no match, which makes the next line
        // throw.
        int q = data.Help_Questions.FindIndex(h => h.help_String[0] == Said("Player")._text.text);
        Assert.Equal(data.Help_Replies[q].help_String[0], Said("Npc0")._text.text);
        Assert.False(button.activeSelf);
    }
}
