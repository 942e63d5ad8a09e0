/*
 * Tests two chores step by step against a Scene. The pipe takes the right tool, then the right
 * pipe, which opens its mini game. Winning hides the hole and completes the task, a wrong item
 * shows a dialog, and losing brings the leak back. Shovelling needs the shovel picked up first; it
 * then fills the bar with the share of a white 64×64 snow texture that was cleared, until
 * EndShovel frees the player. Cleaner.ShovelClean is also tested alone on pixel alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Fixing the pipe and shovelling snow, with Cleaner's rules.
public class PipeAndSnowTests
{
    static FixPipe Pipe()
    {
        GameObject go = new GameObject("LeakingPipe", typeof(BoxCollider), typeof(BoxCollider));
        FixPipe pipe = go.AddComponent<FixPipe>();
        pipe.leakage = new GameObject("Leakage");
        pipe.hole = new GameObject("Hole");
        pipe.MiniGame = Scene.Ui("PipeMiniGame");
        pipe.MiniGame.SetActive(false);
        // glows[0] marks the tool step and glows[1] the pipe step; the first test checks that each
        // goes out when its step is done.
        pipe.glows = new[] { Scene.Child(go, "ToolGlow"), Scene.Child(go, "PipeGlow") };
        // Runs the engine once before any test acts on the pipe.
        EngineHost.Frame();
        return pipe;
    }

    [Fact]
    public void RightToolStopsTheLeakAndWinningThePipeMiniGameCompletesTheTask()
    {
        using (var s = new Scene())
        {
            FixPipe pipe = Pipe();
            pipe.OnFixedPipeUsed("CorrectTool");
            Assert.False(pipe.leakage.activeSelf || pipe.glows[0].activeSelf);
            pipe.OnFixedPipeUsed("CorrectPipe");
            Assert.True(pipe.MiniGame.activeSelf && !pipe.glows[1].activeSelf && s.Player.GetComponent<PlayerController>().isBusy);
            pipe.EndTaskWon();
            Assert.True(s.Done && !pipe.hole.activeSelf);
        }
    }

    [Fact]
    public void WrongToolOrPipeShowsItsDialogAndALostMiniGameLeaksAgain()
    {
        using (var s = new Scene())
        {
            FixPipe pipe = Pipe();
            // The pipe used before the tool is refused, and the leak keeps running.
            pipe.OnFixedPipeUsed("CorrectPipe");
            Assert.Equal("Wrong tool...  Bring the right one.. ", s.Tutorial.DialogText.text);
            Assert.True(pipe.leakage.activeSelf);
            pipe.OnFixedPipeUsed("CorrectTool");
            pipe.OnFixedPipeUsed("OldPipe");
            Assert.Equal("Wrong pipe...  Go and buy the right one.. ", s.Tutorial.DialogText.text);
            Assert.False(pipe.MiniGame.activeSelf);
            pipe.OnFixedPipeUsed("CorrectPipe");
            // Losing the mini game brings the leak back, marks the task lost and frees the player.
            pipe.EndTaskLost();
            Assert.True(pipe.leakage.activeSelf && s.Lost && !s.Player.GetComponent<PlayerController>().isBusy);
        }
    }

    static Texture2D Snow(int size)
    {
        Texture2D t = new Texture2D(size, size);
        Color[] c = new Color[size * size];
        // The texture is fully opaque white, so any alpha under 1 was cleared by the shovel.
        System.Array.Fill(c, Color.white);
        t.SetPixels(c);
        return t;
    }

    /// <summary>
    /// Alpha of the single pixel at (x, y).
    /// </summary>
    static float A(Texture2D t, int x, int y) => t.GetPixels(x, y, 1, 1)[0].a;

    static CleanSnow Yard(Scene s, out Texture2D snow, out Image bar)
    {
        GameObject area = new GameObject("SnowArea");
        // The tool clears snow on this renderer's texture, which Yard hands back so tests can read
        // alpha.
        area.AddComponent<MeshRenderer>().material.mainTexture = snow = Snow(64);
        (bar = s.Tutorial.FillBarFlies.GetComponent<Image>()).fillAmount = 0.5f;
        CleanSnow clean = Scene.Add<CleanSnow>("SnowPile");
        clean.snowEffect = Scene.Child(clean.gameObject, "SnowFx").AddComponent<ParticleSystem>();
        clean.cleanerTool = Scene.Child(s.Player, "ShovelTip").AddComponent<CleanerTool>();
        clean.cleanerTool.snowArea = area.GetComponent<MeshRenderer>();
        EngineHost.Frame();
        return clean;
    }

    [Fact]
    public void ShovellingClearsTheSnowUnderTheToolAndFillsTheBarUntilEndShovelFreesThePlayer()
    {
        using (var s = new Scene())
        {
            // Yard sets the bar to 0.5, so its reset to 0 after the dig can be seen.
            CleanSnow clean = Yard(s, out Texture2D snow, out Image bar);
            // The shovel, tagged PickupItem, enters the player's trigger before the pickup button
            // is pressed.
            s.Player.SendMessage("OnTriggerEnter", new GameObject("Shovel") { tag = "PickupItem" }.AddComponent<BoxCollider>());
            s.Press("pickup");
            PlayerController pc = s.Player.GetComponent<PlayerController>();
            s.Use(clean.gameObject);
            Assert.True(bar.gameObject.activeSelf && pc.isBusy);
            EngineHost.Run(0.55f);
            Assert.Equal(0, bar.fillAmount); // the dig restarts the bar; the clean then shows the cleared share
            EngineHost.Run(0.1f);
            Assert.Equal(0.0664f, bar.fillAmount, 3); // one dig at the centre clears a Gaussian of radius 20: about pi * 400 / 4.6 of the 64 * 64 pixels
            // The centre pixel of the 64×64 texture is nearly clear after one dig.
            Assert.True(A(snow, 32, 32) < 0.1f);
            // EndShovel ends the dig: the player is free and IK is on again.
            clean.SendMessage("EndShovel");
            Assert.True(!pc.isBusy && s.Player.GetComponent<CharacterIK>().isActiveIK);
            s.Use(clean.gameObject);
            Assert.True(pc.isBusy); // a new dig starts
        }
    }

    [Fact]
    public void ShovellingWithoutTheShovelAsksForIt()
    {
        using (var s = new Scene())
        {
            CleanSnow clean = Yard(s, out _, out Image bar);
            s.Use(clean.gameObject);
            Assert.Equal("Bring shovel from garage. ", s.Tutorial.DialogText.text);
            Assert.False(bar.gameObject.activeSelf || s.Player.GetComponent<PlayerController>().isBusy);
        }
    }

    [Fact]
    public void CleanerShovelFadesTheSnowFromItsCentreAndClampsAtTheTextureEdge()
    {
        Texture2D t = Snow(32);
        Cleaner.ShovelClean(t, t, new Vector2(10, 10), new Vector2(8, 8), 1);
        // The brush of size 8 at (10, 10) fades from its centre: alpha is near 0 there, higher 3
        // pixels out and over 0.95 at 7 out. Pixels 8 or 9 out stay at exactly 1.
        Assert.True(A(t, 10, 10) < 0.05f && A(t, 10, 10) < A(t, 13, 10) && A(t, 17, 10) > 0.95f);
        Assert.True(A(t, 18, 10) == 1 && A(t, 10, 1) == 1);
        // At the corner (31, 0) the brush must stay inside the 32×32 texture, and strength 0.5
        // leaves the centre pixel at about half alpha.
        Cleaner.ShovelClean(t, t, new Vector2(31, 0), new Vector2(8, 8), 0.5f);
        Assert.InRange(A(t, 31, 0), 0.45f, 0.6f);
    }
}
