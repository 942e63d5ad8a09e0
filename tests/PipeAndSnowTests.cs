using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 17 (fix the pipe) and 18 (shovel snow, with Cleaner's rules).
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
        pipe.glows = new[] { Scene.Child(go, "ToolGlow"), Scene.Child(go, "PipeGlow") };
        EngineHost.Frame();
        return pipe;
    }

    [Fact]
    public void RightToolStopsTheLeakAndWinningThePipeMiniGameCompletesTheTask()
    {
        using (var s = new Scene())
        {
            FixPipe pipe = Pipe();
            AudioSource loop = s.Tutorial.GetComponents<AudioSource>()[1];
            Assert.True(loop.isPlaying && !pipe.colliders[0].enabled);
            pipe.OnFixedPipeUsed("CorrectTool");
            Assert.False(pipe.leakage.activeSelf || pipe.glows[0].activeSelf || loop.isPlaying);
            pipe.OnFixedPipeUsed("CorrectPipe");
            Assert.True(pipe.MiniGame.activeSelf && !pipe.glows[1].activeSelf && s.Player.GetComponent<PlayerController>().isBusy);
            pipe.EndTaskWon();
            Assert.False(pipe.hole.activeSelf || s.Player.GetComponent<PlayerController>().isBusy);
            Assert.True(s.Done);
        }
    }

    [Fact]
    public void WrongToolOrPipeShowsItsDialogAndALostMiniGameLeaksAgain()
    {
        using (var s = new Scene())
        {
            FixPipe pipe = Pipe();
            pipe.OnFixedPipeUsed("CorrectPipe");
            Assert.Equal("Wrong tool...  Bring the right one.. ", s.Tutorial.DialogText.text);
            Assert.True(pipe.leakage.activeSelf && !pipe.MiniGame.activeSelf);
            pipe.OnFixedPipeUsed("CorrectTool");
            pipe.OnFixedPipeUsed("OldPipe");
            Assert.Equal("Wrong pipe...  Go and buy the right one.. ", s.Tutorial.DialogText.text);
            Assert.True(s.Tutorial.Dialog.activeSelf && !pipe.MiniGame.activeSelf);
            EngineHost.Run(2.05f);
            Assert.False(s.Tutorial.Dialog.activeSelf);
            pipe.OnFixedPipeUsed("CorrectPipe");
            pipe.EndTaskLost();
            Assert.True(pipe.leakage.activeSelf && s.Lost && !s.Player.GetComponent<PlayerController>().isBusy);
        }
    }

    static Texture2D Snow(int size)
    {
        Texture2D t = new Texture2D(size, size);
        Color[] c = new Color[size * size];
        System.Array.Fill(c, Color.white);
        t.SetPixels(c);
        return t;
    }

    static float A(Texture2D t, int x, int y) => t.GetPixels(x, y, 1, 1)[0].a;

    static float Alpha(Texture2D t) => System.Linq.Enumerable.Sum(t.GetPixels(), c => c.a);

    static CleanSnow Yard(Scene s, out Texture2D snow, out Image bar)
    {
        GameObject area = new GameObject("SnowArea");
        area.AddComponent<MeshRenderer>().material.mainTexture = snow = Snow(64);
        s.Tutorial.FillBarFlies = Scene.Ui("FillBarFlies");
        (bar = s.Tutorial.FillBarFlies.AddComponent<Image>()).fillAmount = 0.5f;
        s.Tutorial.FillBarFlies.SetActive(false);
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
            CleanSnow clean = Yard(s, out Texture2D snow, out Image bar);
            s.Player.SendMessage("OnTriggerEnter", new GameObject("Shovel") { tag = "PickupItem" }.AddComponent<BoxCollider>());
            s.Press("pickup");
            PlayerController pc = s.Player.GetComponent<PlayerController>();
            float before = 0;
            foreach (float x in new[] { 0f, 3f })
            {
                s.Player.transform.position = new Vector3(x, 0, 0);
                s.Use(clean.gameObject);
                Assert.True(bar.gameObject.activeSelf && pc.isBusy && !s.Refs.Use.activeSelf && s.Refs.BarText.text == "Area Digged");
                EngineHost.Run(0.55f);
                Assert.Equal(0, bar.fillAmount); // each dig restarts the bar; the clean then shows the whole cleared share
                EngineHost.Run(0.1f);
                Assert.True(bar.fillAmount > before);
                Assert.Equal(1 - Alpha(snow) / (64 * 64), bar.fillAmount, 4);
                Assert.True(A(snow, (int)((x / 10 + 0.5f) * 64), 32) < 0.1f);
                before = bar.fillAmount;
                clean.SendMessage("EndShovel");
                Assert.True(!pc.isBusy && s.Refs.Use.activeSelf && s.Player.GetComponent<CharacterIK>().isActiveIK);
            }
        }
    }

    [Fact]
    public void ShovellingWithoutTheShovelAsksForItAndLeavesTheSnow()
    {
        using (var s = new Scene())
        {
            CleanSnow clean = Yard(s, out Texture2D snow, out Image bar);
            s.Use(clean.gameObject);
            Assert.Equal("Bring shovel from garage. ", s.Tutorial.DialogText.text);
            EngineHost.Run(1);
            Assert.Equal(64 * 64, Alpha(snow));
            Assert.False(bar.gameObject.activeSelf || s.Player.GetComponent<PlayerController>().isBusy);
            EngineHost.Run(2.05f);
            Assert.False(s.Tutorial.Dialog.activeSelf);
        }
    }

    [Fact]
    public void CleanerShovelFadesTheSnowFromItsCentreAndClampsAtTheTextureEdge()
    {
        Texture2D t = Snow(32);
        Cleaner.ShovelClean(t, t, new Vector2(10, 10), new Vector2(8, 8), 1);
        Assert.True(A(t, 10, 10) < 0.05f && A(t, 10, 10) < A(t, 13, 10) && A(t, 17, 10) > 0.95f);
        Assert.True(A(t, 18, 10) == 1 && A(t, 10, 1) == 1);
        Cleaner.ShovelClean(t, t, new Vector2(31, 0), new Vector2(8, 8), 0.5f);
        Assert.InRange(A(t, 31, 0), 0.45f, 0.6f);
    }
}
